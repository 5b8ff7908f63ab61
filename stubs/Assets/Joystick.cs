/*
 * A small working replacement for outside code that can't be had here, written from its callers
 * (FirstPersonControl, Intro: moveTouchPad and rotateTouchPad).
 *
 * position (each axis -1..1) comes from the touch that began in the left quarter of the screen at
 * or below mid-height (the part FirstPersonControl leaves to the move stick): how far it has moved
 * from where it began, a full deflection at radio pixels. When no such touch is held, on desktop
 * platforms it comes from W, A, S, D. Disable() stops it and zeroes position.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {

	public Vector2 position = Vector2.zero;
	// Pixels from where the touch began that give a full deflection.
	public float radio = 60f;

	// fingerId of the touch holding the stick, -1 when none.
	int dedo = -1;
	Vector2 inicio;

	void Update () {
		Vector2 pos = Vector2.zero;
		bool tocando = false;

		Touch[] toques = Input.touches;
		for (int i = 0; i < toques.Length; i++) {
			Touch toque = toques[i];
			if (dedo == -1 && toque.phase == TouchPhase.Began && EnZona(toque.position)) {
				dedo = toque.fingerId;
				inicio = toque.position;
			}
			if (toque.fingerId == dedo) {
				if (toque.phase == TouchPhase.Ended || toque.phase == TouchPhase.Canceled)
					dedo = -1;
				else {
					tocando = true;
					pos = (toque.position - inicio) / radio;
				}
			}
		}
		if (!tocando)
			dedo = -1;

		if (!tocando && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) {
			if (Input.GetKey(KeyCode.D))
				pos.x += 1;
			if (Input.GetKey(KeyCode.A))
				pos.x -= 1;
			if (Input.GetKey(KeyCode.W))
				pos.y += 1;
			if (Input.GetKey(KeyCode.S))
				pos.y -= 1;
		}

		position = new Vector2(Mathf.Clamp(pos.x, -1f, 1f), Mathf.Clamp(pos.y, -1f, 1f));
	}

	// The same test FirstPersonControl uses to leave a touch to the move stick.
	bool EnZona (Vector2 punto) {
		return punto.x <= Screen.width / 4 && !(punto.y > Screen.height / 2);
	}

	public void Disable () {
		enabled = false;
		dedo = -1;
		position = Vector2.zero;
	}
}
