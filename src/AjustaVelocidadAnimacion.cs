/*
 * Sets the playback speed of this object's animation clips in Start, choosing the clip and speed
 * by the object's name. Any other name sets every state of the first Animation found on it or its
 * children to quarter speed.
 */
using UnityEngine;

public class AjustaVelocidadAnimacion : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		//ajustar velocidad de la animacion
		if (transform.name == "zombie_animated A") animation["shamble"].speed = 0.5f;
		else if (transform.name == "Camion") animation["camion"].speed = 0.76f;
		else if (transform.name == "HelicopteroMax") animation["Take 001"].speed = 0.5f;
		else foreach (AnimationState action in GetComponentInChildren(typeof(Animation)) as Animation) action.speed = 0.25f;
		// These three names fall into the quarter-speed branch above first, so only levantarse is
		// then set to 0.18.
		if ((transform.name == "Adolescente1Mision15") || (transform.name == "Adolescente2Mision15") || (transform.name == "Adolescente3Mision15")) animation["levantarse"].speed = 0.18f;
	}
}
