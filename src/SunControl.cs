/*
 * Spins its object about local forward by sunSpeed degrees per second.
 */
using UnityEngine;

public class SunControl : MonoBehaviour {

	public float sunSpeed = 0.5f;

	void FixedUpdate () {
		transform.Rotate (Vector3.forward, sunSpeed*Time.deltaTime);
	}
}
