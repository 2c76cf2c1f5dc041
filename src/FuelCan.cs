/*
 * On contact with a Player-tagged collider, calls that object's FuelCan and CoinSound methods,
 * then destroys this pickup.
 */
using UnityEngine;

public class FuelCan : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			other.GetComponent<YouOnStandingVehicle2>().FuelCan();
			other.GetComponent<YouOnStandingVehicle2>().CoinSound();
			Destroy(this.gameObject);
		}
	}
}
