/*
 * Destroys its object once its y position passes Screen.height plus 300.
 */
using UnityEngine;

public class SpeedRailCloud : MonoBehaviour {
	

	void Update () {
		if(gameObject.transform.position.y > Screen.height + 300) {
			Destroy(gameObject);
		}
	}
}
