/*
 * Shows three splash screens in turn. Each is held 3 s after planoNegro's FadeIn and 1 s after its
 * FadeOut, and the logo texture is swapped between screens. It then loads the language scene.
 */
using UnityEngine;
using System.Collections;

public class Logotipos : MonoBehaviour {
	public GameObject planoLogos;
	public GameObject planoNegro;
	public Texture logoObvevik;
	public Texture logoZalsania;
	private int i; 
	// Use this for initialization
	public IEnumerator Start () {
		Camera.main.aspect=1.3333334f;
		// Half speed makes FadeIn take twice its clip length. The first screen shows whatever
		// texture planoLogos already has.
		planoNegro.animation["FadeIn"].speed=0.5f;
		planoNegro.animation.Play("FadeIn");
		yield return new WaitForSeconds(3);
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(1);
		planoLogos.renderer.material.mainTexture=logoObvevik;
		planoNegro.animation.Play("FadeIn");
		yield return new WaitForSeconds(3);
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(1);
		planoLogos.renderer.material.mainTexture=logoZalsania;
		planoNegro.animation.Play("FadeIn");
		yield return new WaitForSeconds(3);
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(1);
		Globals.escenaCargada="00-Idiomas";
		Application.LoadLevel("00-Idiomas");
	}
}
