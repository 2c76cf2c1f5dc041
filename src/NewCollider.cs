/*
 * Sets newCollider to true on the first 2D trigger entry. Nothing in this class resets it.
 */
using UnityEngine;

public class NewCollider : MonoBehaviour {
	public bool newCollider;

	void OnTriggerEnter2D () {
		newCollider = true;
	}
}
