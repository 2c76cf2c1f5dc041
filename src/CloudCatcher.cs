using UnityEngine;

public class CloudCatcher : MonoBehaviour
{
    /// <summary>
    /// Destroy receives the collider that entered the trigger, so that collider component is
    /// removed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Destroy(other);
    }
}
