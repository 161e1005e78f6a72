/*
 * Moves this object sideways by the camera's x change since the last physics step, times
 * paralaxSpeed: at 10, a 0.1 camera move shifts it by 1.
 */
using UnityEngine;

public class Paralax : MonoBehaviour {
	public float paralaxSpeed = 10f;
	float lastCamerax;

	void Start () {
		lastCamerax = Camera.main.transform.position.x;
	}

	void FixedUpdate () {
		if (paralaxSpeed == 0)
			return;
		
		float frameDeltax = Camera.main.transform.position.x - lastCamerax;

		transform.position += Vector3.right * (frameDeltax * paralaxSpeed);
		lastCamerax = Camera.main.transform.position.x;
		}
}
