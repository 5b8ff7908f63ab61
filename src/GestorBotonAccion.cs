/*
 * Reacts to the player's trigger collisions by tag and passes the results to other code through
 * static Globals fields. Enemies switch the melee flag on at entry and off at exit. Doors copy
 * their DestinoPuerta destination data into Globals. Interior doors play a one-shot opening
 * animation and sound, and may remove a matching footprint object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GestorBotonAccion : MonoBehaviour {
	
	/// <summary>
	/// Stops a second interior door from opening until Restaurar clears the flag two seconds later.
	/// </summary>
	private bool abriendoPuertaInterior = false;
	
	public virtual IEnumerator Start ()  {
		yield return new WaitForSeconds (1);
	}

	public virtual IEnumerator OnTriggerEnter ( Collider other  ) {
		
		Debug.Log("DETECTA LA COLISION CON: " + other.gameObject.name);
		string etiqueta = other.tag;
		if (etiqueta == "Enemigo") {
			Globals.ataqueACuerpo = true;
		}
		else if (etiqueta == "Puerta") {
				Debug.Log("Esta frente a la puerta: " + other.name);
					
					DestinoPuerta puerta = other.GetComponent(typeof(DestinoPuerta)) as DestinoPuerta;
					Globals.posDestino = puerta.posDestino;
					Globals.rotDestino = puerta.rotDestino;
					// The door key combines the mission and the collider name, for example mission
					// 2 and door "Norte" give "Mision2-Norte".
					Globals.puerta = "Mision" + Globals.mision + "-" + other.name;
					Globals.puertaAbierta = puerta.puertaAbierta;
					Globals.puertaNumFrase = puerta.numFrase;
					Debug.LogWarning("Puerta: " + puerta.posDestino);
		}
		else if (etiqueta == "PuertaInterior"){
				if (other.transform.parent.animation && !abriendoPuertaInterior){
					abriendoPuertaInterior = true;
					// Untagging the collider means later entries no longer match the
					// "PuertaInterior" branch.
					other.transform.tag = "Untagged";
					// The integer overload of Random.Range excludes its upper bound, so the sound
					// child is named "0", "1" or "2".
					GameObject.Find("AbrirPuertaInterior").transform.FindChild(Random.Range(0,3).ToString()).audio.Play();
					other.transform.parent.animation.Play("abrirPuertaPiso");
					Destroy(other.transform.rigidbody);
					if (GameObject.Find("FootPrints")){
						// The footprint is only removed after this 0.85-second delay.
						yield return new WaitForSeconds(0.85f);
						Transform aux = GameObject.Find("FootPrints").transform.Find(other.transform.parent.name);
						if (aux != null)
							Destroy(aux.gameObject);	
					}
					Destroy(other.transform.parent.animation,1);
					// Releases the guard flag so another interior door can open.
					StartCoroutine(Restaurar());
				}
		}
	} 
	
	public virtual IEnumerator Restaurar (){
		
		yield return new WaitForSeconds(2);
		abriendoPuertaInterior = false;
		
	}
	
	public virtual void  OnTriggerExit ( Collider other  )  {
		string etiqueta = other.tag;
		if (etiqueta == "Enemigo") {
			Globals.ataqueACuerpo = false;
		}
		else if (etiqueta == "Puerta") {
			// The door state is cleared only while the door's renderer is not visible to any
			// camera.
			if (!other.renderer.isVisible){
			Debug.Log("SALE DE LA COLISION CON: " + other.gameObject.name);
			Globals.puerta = string.Empty;
			Globals.avisadoDePuertaCerrada = false;
			}
		}
	}
}
