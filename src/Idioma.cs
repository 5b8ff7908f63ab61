using UnityEngine;
using System.Collections;

public class Idioma : MonoBehaviour {
	public GameObject planoNegro;
	public Texture[] texturaINI;
	public Texture[] copyrightText;
	private GameObject aux;
	private Ray ray;
	private RaycastHit hit;
	private bool activo = false;
	private bool cargarMENU=false;
	public AudioClip sonido;
	
	// Use this for initialization
	public IEnumerator Start () {
		Camera.main.aspect=1.3333334f;
		planoNegro.animation.Play("FadeIn");
		// Clicks are ignored until activo is set once this fade-in has finished.
		yield return new WaitForSeconds(planoNegro.animation["FadeIn"].length);
		planoNegro.active=false;
		activo=true;
	}
	
	
	
	// Update is called once per frame
	public void Update () {
		if(activo==true){
			if(Input.GetMouseButtonDown(0)){
				ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				Debug.DrawLine(ray.origin,ray.direction, Color.yellow);
					if(Physics.Raycast(ray, out hit)){
						AudioSource.PlayClipAtPoint(sonido,Camera.main.transform.position);
						// Cleared at once so that further clicks cannot start a second cargarINI.
						activo=false;
						hit.transform.gameObject.animation.Play("BanderaSelec");
						print(hit.transform.name);
						Globals.idioma=hit.transform.name;
						if(Globals.modoDemo==true)Globals.idioma="ESP";
						StartCoroutine(cargarINI());
					}
			}
		}
		if(cargarMENU==true){
			// With ENG selected, the scene loaded is "01-Menu-ENG".
			if(Input.GetMouseButtonDown(0))StartCoroutine(cargarNivel("01-Menu-"+Globals.idioma));	
		}
	}
	
	public IEnumerator cargarINI(){
		planoNegro.active=true;
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(planoNegro.animation["FadeOut"].clip.length);
		Destroy(GameObject.Find("Banderas"));
		GameObject.Find("Fondo").renderer.material.mainTexture=texturaINI[0];
		switch(Globals.idioma){
		case "ALE": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[0]; break;
		case "ENG": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[1]; break;
		case "ESP": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[2]; break;
		case "FRA": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[3]; break;
		case "ITA": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[4]; break;
		case "POR": GameObject.Find("Copyright").renderer.material.mainTexture=copyrightText[5]; break;
		}
		GameObject.Find("Copyright").renderer.enabled=true;
		planoNegro.animation.Play("FadeIn");
		yield return new WaitForSeconds(planoNegro.animation["FadeIn"].length);
		planoNegro.active=false;
		cargarMENU=true;
		yield return new WaitForSeconds(Random.Range(0.5f,2.0f));
		StartCoroutine(bucleAnimacion());
	}
	
	public IEnumerator cargarNivel(string nivel){
		planoNegro.active=true;
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(planoNegro.animation["FadeOut"].clip.length);
		Globals.escenaCargada=nivel;
		Application.LoadLevel(nivel);
	}
	
	/// <summary>
	/// Shows frames 1, 2 and then 0 again for 0.05 s each, pauses 0.5 to 2 s, then restarts through
	/// bucle, so it keeps looping until the scene changes.
	/// </summary>
	public IEnumerator bucleAnimacion(){
		yield return new WaitForSeconds(0.05f);
		GameObject.Find("Fondo").renderer.material.mainTexture=texturaINI[1];
		yield return new WaitForSeconds(0.05f);
		GameObject.Find("Fondo").renderer.material.mainTexture=texturaINI[2];
		yield return new WaitForSeconds(0.05f);
		GameObject.Find("Fondo").renderer.material.mainTexture=texturaINI[0];
		yield return new WaitForSeconds(Random.Range(0.5f,2.0f));
		bucle();
	}
	
	public void bucle(){
		StartCoroutine(bucleAnimacion());
	}
}
