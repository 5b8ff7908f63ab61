/*
 * Plays the end-of-demo sequence as one coroutine of timed waits. It fades the dark plane and the
 * text, plays the closing sound, pins an interference plane to the camera and shows it with a
 * scare sound, then loads the menu transition scene.
 */
using UnityEngine;
using System.Collections;

public class ComingSoon : MonoBehaviour {

	public virtual IEnumerator degrade () {
		GameObject.Find("PlanoNegro").animation.Play("FadeOut");
		yield return new WaitForSeconds(1);
		GameObject.Find("ComingSoonTXT").animation.Play("FadeOut");
		GameObject.Find("SonidoFin").audio.Play();
		yield return new WaitForSeconds(2);
		GameObject.Find("ComingSoonTXT").animation.Play("FadeIn");
		yield return new WaitForSeconds(1);
		
		GameObject aux = GameObject.Find("PlanoInterferencias");
		
		// Parenting first makes the position and rotation below relative to the main camera, so
		// the plane stays in view.
		aux.transform.parent = Camera.main.transform;
		aux.transform.localPosition = new Vector3(0,0,0.01105545f);   
		aux.transform.localEulerAngles = new Vector3(0,0,180);
		
		(aux.GetComponent("interferencias") as interferencias).enabled = true;
		yield return new WaitForSeconds(2);
		
		
		aux.renderer.enabled = true;
		GameObject.Find("SustoFinal").audio.Play();
		
		yield return new WaitForSeconds(7);
		
		GameObject.Find("SustoFinal").animation.Play("VolumenOFF");
		yield return new WaitForSeconds(1);
		
		Globals.escenaCargada = "EscenaTransicionAMenu";
		Application.LoadLevel ("EscenaTransicionAMenu");
	}
	
	
	
}
