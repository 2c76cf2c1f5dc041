/*
 * Handles collisions while the cycle is airborne. If the NewCollider latch is set, it calls Dead
 * once. Otherwise it stops the road and resets the distance display to "0 m".
 */
using UnityEngine;

public class RightCycleWheel : MonoBehaviour {

	public YouOnCycle youOnCycle;
	public NewCollider newCollider;
	/// <summary>
	/// A local guard, so Dead runs only once for this wheel.
	/// </summary>
	bool dead;

	void OnCollisionEnter2D () {
		if (!youOnCycle.grounded) {
			if (newCollider.newCollider) {
				if (!dead) {
					youOnCycle.Dead();
					dead = true;
				}
			} else {
				youOnCycle.roadMoving = false;
				youOnCycle.meters = 0;
				youOnCycle.metersText.text = youOnCycle.meters + " m";
			}
		}
    }
}
