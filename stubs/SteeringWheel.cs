// Stand-in for the UI steering-wheel control: the host sets the angle that a touch turns it to.
using System;
using UnityEngine;

public class SteeringWheel : MonoBehaviour {
	public float maximumSteeringAngle = 200;
	public float angle;

	public float GetClampedValue () {
		return Math.Clamp (angle / maximumSteeringAngle, -1f, 1f);
	}
}
