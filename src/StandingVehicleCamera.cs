/*
 * Keeps the camera at the offset from youOnStandingVehicle it had at Start, following every frame.
 */
using UnityEngine;

public class StandingVehicleCamera : MonoBehaviour {

	public Transform youOnStandingVehicle;
	private Vector3 offset;

	void Start () {
		offset = transform.position - youOnStandingVehicle.position;
	}

	void Update () {
		transform.position = youOnStandingVehicle.position + offset;
	}
}
