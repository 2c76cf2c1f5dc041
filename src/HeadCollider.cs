/*
 * Calls youOnCycle.Dead on the first 2D collision; the dead flag stops later collisions from
 * calling it again.
 */
using UnityEngine;

public class HeadCollider : MonoBehaviour {

	public YouOnCycle youOnCycle;
	bool dead;

	void OnCollisionEnter2D() {
		if (!dead) {
			youOnCycle.Dead();
			dead = true;
		}
	}
}
