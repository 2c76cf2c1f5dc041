/*
 * Declares a flag and an OnTriggerStay2D handler with an empty body.
 */
using UnityEngine;

public class FruitTrigger : MonoBehaviour {

	bool fruitInTrigger;

	void OnTriggerStay2D() {
	}
}
