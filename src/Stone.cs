/*
 * Sets the stone moving left at a constant 3 units per second, once at Start.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
		
	void Start () {
		GetComponent<Rigidbody2D>().velocity = new Vector3(-3, 0, 0);
	}
	
	void Update () {
	}
}
