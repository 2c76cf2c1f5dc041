using UnityEngine;

public class TitleDude : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// -Vector2.left is Vector2.right, so the rider moves right at a fifth of the screen width
		// per second; on a 1000-pixel screen that is 200 units per second.
		GetComponent<Rigidbody2D>().velocity = -Vector2.left * Screen.width / 5;	
	}
	
	// Update is called once per frame
	void Update () {

		// Removed once past one and a half screen widths, e.g. x > 1500 on a 1000-pixel screen, so
		// spawned riders do not pile up.
		if(transform.position.x > Screen.width + Screen.width / 2)
		{
			Destroy(gameObject);
		}
	
	}
}
