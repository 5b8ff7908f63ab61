/*
 * Rotates this object from touch drags and tracks a tap-and-hold fire mode. A touch that begins in
 * the bottom-right corner (outer quarter of width and of height) sets modoDisparo, and any touch
 * that ends clears it. Moving touches outside the bottom-left corner ease the rotation toward new
 * angles.
 */
using UnityEngine;

public class PruebaGestos : MonoBehaviour
{
	
	public	float velocidad = 5;
	public	float sensibilidad = 1.3f;
	public	Vector3 destino;
	public	float destinoX;
	public	float destinoY;
	public float smoothTime = 0.1f;
	private Vector3 velocity = Vector3.zero;
	public float smooth = 2;
	
	public bool		modoDisparo = false;
	
	// Update is called once per frame
	public void Update ()
	{
		if (modoDisparo) Debug.LogError("¡DISPARO!");
		Quaternion rotacion = default(Quaternion);

		foreach (Touch mitouch in Input.touches)
		{
			//Solo tocando la esquina inferior derecha, técnica "tap and hold" para el disparo
			if (mitouch.phase == TouchPhase.Began) {
				if (mitouch.position.x > Screen.width - Screen.width / 4) {
					if (mitouch.position.y < Screen.height / 4) modoDisparo = true;
				}
			} else {
				if (mitouch.phase == TouchPhase.Ended) modoDisparo = false;
			}
			
			// Together the three tests accept every point except the bottom-left corner. On an
			// 800×480 screen, (150, 100) is ignored and (150, 200) is used.
			if ((mitouch.position.x <= Screen.width / 4) && (mitouch.position.y > Screen.height / 4) || ((mitouch.position.x > Screen.width / 4) && (mitouch.position.y > Screen.height / 4)) || ((mitouch.position.x > Screen.width / 4) && (mitouch.position.y <= Screen.height / 4))){
				if (Input.touchCount > 0 && mitouch.phase == TouchPhase.Moved){
					Vector2 deltaPos = mitouch.deltaPosition;
					// A vertical drag changes pitch and a horizontal drag changes yaw; smooth ×
					// deltaTime sets how far each frame moves toward the target.
					destinoX = transform.localEulerAngles.x - deltaPos.y;
					destinoY = transform.localEulerAngles.y + deltaPos.x;
					rotacion = Quaternion.Euler(destinoX, destinoY, 0);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotacion, Time.deltaTime * smooth); 
				} else destino = transform.localEulerAngles;
			}
		}	
	}
}
