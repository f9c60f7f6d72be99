using UnityEngine;

/// <summary>
/// While enabled, holds the camera at point, facing as point faces: the view of the parked bus.
/// </summary>
public class ParkCamView : MonoBehaviour {

	public GameObject point;

	void Update () {
		transform.position = point.transform.position;
		transform.forward = point.transform.forward;
	}
}
