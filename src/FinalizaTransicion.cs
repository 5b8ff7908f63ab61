/*
 * Carries the player through a scene change. The object survives the load and blocks player
 * control meanwhile. In the first scene other than EscenaTransicion it puts the player at the
 * stored destination pose and fades in. It then closes the door with a sound, restores input and
 * clears the door globals before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class FinalizaTransicion : MonoBehaviour {

	void Awake () 
	{	
		Globals.playerControlable = false;
		
		// Without this the object would vanish with the old scene and OnLevelWasLoaded would never
		// run in the destination.
		DontDestroyOnLoad(gameObject);
	}
	
	IEnumerator OnLevelWasLoaded() 
	{
		// Loading the intermediate transition scene does nothing, so the object keeps waiting for
		// the real destination.
		if(Application.loadedLevelName != "EscenaTransicion")
		{		
			GameObject.Find("Player").transform.position = Globals.posDestino;
			GameObject.Find("Player").transform.eulerAngles = Globals.rotDestino;
		
			Globals.puerta = "";
			Globals.playerControlable = true;
			
			if(GameObject.Find("PlanoNegro"))
				GameObject.Find("PlanoNegro").animation.Play("FadeIn");
			
			// Waits 0.7 s after the fade starts before the door-closing sound.
			yield return new WaitForSeconds(0.7f);
			
			GameObject.Find("CerrarPuerta").audio.Play();
			
			GameObject[] puertasInteriores = GameObject.FindGameObjectsWithTag ("PuertaInterior");	

			foreach (GameObject go in puertasInteriores) 
			{
				go.layer = LayerMask.NameToLayer("Puerta");
			}			
			
			Globals.playerControlable = true;
			
			// Desktop builds turn mouse look back on; iPhone and Android builds show the two
			// on-screen joysticks instead.
			if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			{
				if(Globals.pnjFemenino || Globals.mision <= 9)
					((GameObject.Find("Player").GetComponent("MouseLook")) as MouseLook).pnjFem = true;

				((GameObject.Find("Player").GetComponent("MouseLook")) as MouseLook).cruzandoPuerta = true;
				((GameObject.Find("Player").GetComponent("MouseLook")) as MouseLook).enabled = true;
			}
			else
			{
				GameObject.Find("LeftJoystick").guiTexture.enabled = true;
				GameObject.Find("RightJoystick").guiTexture.enabled = true;
			}

			// Zombie Update and steering handlers only act while destinoPuerta is empty, so
			// clearing it here lets them move again.
			Globals.destinoPuerta = "";
			
			Destroy(gameObject);
		}		
	}
}
