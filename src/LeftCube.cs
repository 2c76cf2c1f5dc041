using UnityEngine;

public class LeftCube : MonoBehaviour {
	public Transform player;
	public GameObject dirtRoad;
	private bool jobOver;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once, when the player moves left of this cube, and spawns the road piece 18.5
		// units to the left and 0.3 units lower.
		if (player.position.x < transform.position.x && !jobOver) {
			Instantiate (dirtRoad, transform.position - new Vector3(18.5f, 0.3f, 0), Quaternion.identity);
			jobOver = true;
		}
	}
}
