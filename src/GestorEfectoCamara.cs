/*
 * Shows blood and damage effects on the camera through a shared overlay plane called planoEfecto.
 * Both coroutines swap a texture loaded from Resources onto the plane, play one of its animations,
 * and wait for that clip's length. They then remove the texture, unload unused assets and hide the
 * plane. pintarEfectoCamara also spawns a blood particle prefab attached to the main camera. Start
 * triggers two sample effects on a timer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GestorEfectoCamara : MonoBehaviour {
	
	public GameObject planoEfecto;
	public GameObject planoVida;
	public GameObject[] particulasSangre;
	
	public virtual IEnumerator Start ()  {
		
		yield return new WaitForSeconds(2);
		// The second effect starts seven seconds after Start (2 + 5), not five.
		StartCoroutine(pintarEfectoCamara("SangreTipo1","SalpicaduraSangre"));
		
		yield return new WaitForSeconds(5);
		StartCoroutine(pintarEfectoCamara("SangreTipo2","CristalRoto"));
				
	}
	
	public virtual IEnumerator pintarGolpeSangre (){
		
		planoEfecto.active = true;
		planoEfecto.renderer.material.mainTexture = Resources.Load("SangreGolpeRecibido") as Texture;
		planoEfecto.animation.Play("golpeSangre");
		// Waiting for the clip length keeps the plane visible until the animation has finished.
		yield return new WaitForSeconds(planoEfecto.animation["golpeSangre"].clip.length);	
		planoEfecto.renderer.material.mainTexture = null;
		Resources.UnloadUnusedAssets();
		planoEfecto.active = false;
		
	}
	
	public virtual IEnumerator pintarEfectoCamara ( string tipoSangre, string tipoImagen  ) {
		
		GameObject particulaSangre = null;
		// "SangreTipo1" uses prefab slot 0 and "SangreTipo2" uses slot 1, so particulasSangre
		// needs at least two entries.
		if (tipoSangre == "SangreTipo1") {
			particulaSangre = particulasSangre[0];
		}
		else if (tipoSangre == "SangreTipo2") {
			particulaSangre = particulasSangre[1];
		}
		
		GameObject aux = Instantiate(particulaSangre,particulaSangre.transform.position,particulaSangre.transform.rotation) as GameObject;
		// Parenting the copy to the main camera makes the particles follow the view. The local
		// position set next places them just in front of the lens.
		aux.transform.parent = Camera.main.transform;
		
		if (tipoSangre == "SangreTipo1") {
			aux.transform.localPosition = new Vector3(0,-0.07f,0.5f);
		}
		else if (tipoSangre == "SangreTipo2") {
			aux.transform.localPosition = new Vector3(0,0,0.1f);
		}
		
		aux.transform.localEulerAngles = Vector3.zero;
		
		planoEfecto.active = true;
		planoEfecto.renderer.material.mainTexture = Resources.Load(tipoImagen) as Texture;
		
		if (tipoImagen == "SalpicaduraSangre") {
			planoEfecto.animation.Play("salpicadura");
			yield return new WaitForSeconds(planoEfecto.animation["salpicadura"].clip.length);
		}
		else if (tipoImagen == "CristalRoto") {
			planoEfecto.animation.Play("golpeSangre");
			yield return new WaitForSeconds(planoEfecto.animation["golpeSangre"].clip.length);
		}
		
		// The texture reference is cleared first so that UnloadUnusedAssets can release the loaded
		// image.
		planoEfecto.renderer.material.mainTexture = null;
		Resources.UnloadUnusedAssets();
		planoEfecto.active = false;
		
	}
}
