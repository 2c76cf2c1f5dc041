/*
 * Destroys every object whose collider enters this trigger.
 */
using UnityEngine;

public class StoneCollector : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		Destroy(other.gameObject);
	}
}
