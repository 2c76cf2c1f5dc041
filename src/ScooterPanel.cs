/*
 * LetsGo sets scooterScene2.canTouch to true. Nothing here sets it back to false.
 */
using UnityEngine;

public class ScooterPanel : MonoBehaviour {
    public ScooterScene2 scooterScene2;

	public void LetsGo() {
        scooterScene2.canTouch = true;
    }
}
