/*
 * Makes whatever enters this trigger kinematic, so forces no longer move its Rigidbody2D.
 */
using UnityEngine;

public class PlayerCollector : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
        other.GetComponent<Rigidbody2D>().isKinematic = true;
	}
}
