/*
 * Draws a yellow editor sphere, radius size, at this object's position.
 */
using UnityEngine;

public class MyGizmos : MonoBehaviour {

	public float size;

	void OnDrawGizmos(){
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position,size);
	}
}
