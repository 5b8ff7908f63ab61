/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (FlechaObjetivo, which gives it a target whenever it has none).
 *
 * Each frame turns its object a step toward facing target: a Slerp from the current rotation to the
 * look rotation by Time.deltaTime * damping. Without a target it stays as it is.
 */
using UnityEngine;

public class SmoothLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6f;

	void Update () {
		if (target == null)
			return;
		Vector3 hacia = target.position - transform.position;
		if (hacia == Vector3.zero)
			return;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(hacia), Time.deltaTime * damping);
	}
}
