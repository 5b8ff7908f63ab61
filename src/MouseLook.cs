/*
 * Turns the player with the mouse on desktop platforms: "Mouse X" turns it around the vertical
 * axis and "Mouse Y" tilts it up and down (sentido -1 inverts the vertical axis). After a door,
 * cruzandoPuerta makes it take the rotation the door gave the player as its own.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public float sensitivityX = 10;
	public float sensitivityY = 10;
	public int sentido = 1;
	public bool cruzandoPuerta;
	public bool pnjFem;
	private float rotacionX;
	private float rotacionY;

	void Start () {
		tomarRotacion();
	}

	void Update () {
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			return;
		if (cruzandoPuerta) {
			tomarRotacion();
			cruzandoPuerta = false;
		}
		rotacionX += Input.GetAxis("Mouse X") * sensitivityX;
		rotacionY += Input.GetAxis("Mouse Y") * sensitivityY * sentido;
		transform.localEulerAngles = new Vector3(-rotacionY, rotacionX, 0);
	}

	void tomarRotacion () {
		rotacionX = transform.localEulerAngles.y;
		rotacionY = transform.localEulerAngles.x > 180 ? 360 - transform.localEulerAngles.x : -transform.localEulerAngles.x;
	}
}
