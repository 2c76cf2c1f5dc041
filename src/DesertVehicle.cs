/*
 * Removes a vehicle once its x drops below -400. It moves the vehicle under EnemiesInFront while
 * its y is below the player's and back under Enemies when above, and an equal y keeps the current
 * parent.
 */
using UnityEngine;

public class DesertVehicle : MonoBehaviour
{
	private Transform enemies, enemiesInFront, player;
	private bool inFront;

	void Start ()
	{
		enemies = GameObject.FindGameObjectWithTag("Enemies").transform;
		enemiesInFront = GameObject.FindGameObjectWithTag("EnemiesInFront").transform;

		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update ()
	{
		if (transform.position.x < -400f) {
			Destroy(gameObject);
		}

		if (transform.position.y < player.position.y) {
			if (!inFront) {
				transform.SetParent(enemiesInFront);
				inFront = true;
			}
		} else if (transform.position.y > player.position.y) {
			if (inFront) {
				transform.SetParent(enemies);
				inFront = false;
			}
		}
	}
}
