/*
 * Spawns one dirtRoad copy 18.5 units right of and 0.3 below this object once the Player-tagged
 * object passes it. jobOver limits this to a single spawn.
 */
using UnityEngine;

public class RightCube : MonoBehaviour {
    public Transform player;
    public GameObject dirtRoad;
    bool jobOver;

	void Start () {
        // Replaces any player set in the inspector.
        player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	void Update () {
        if (player.position.x > transform.position.x && !jobOver) {
            Instantiate(dirtRoad, transform.position + new Vector3(18.5f, -0.3f, 0), Quaternion.identity);
            jobOver = true;
        }
    }
}
