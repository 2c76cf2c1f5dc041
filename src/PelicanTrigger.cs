/*
 * On any 2D trigger entry, plays the panel's Bonus animation and calls PelicanTrigger on the
 * wheelchair player.
 */
using UnityEngine;

public class PelicanTrigger : MonoBehaviour {
    public Animator panelAnim;
    public YouOnWheelchair youOnWheelchair;

	void OnTriggerEnter2D () {
        panelAnim.SetTrigger("Bonus");
        youOnWheelchair.PelicanTrigger();
    }
}
