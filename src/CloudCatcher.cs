using UnityEngine;

public class CloudCatcher : MonoBehaviour
{
    /// <summary>
    /// Removes the cloud that entered the trigger.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }
}
