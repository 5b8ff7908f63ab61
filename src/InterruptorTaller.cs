/*
 * Toggles a roll-up shutter between raised and lowered while playing its sound, and ignores
 * interactions while an animation is still running.
 */
using UnityEngine;

public class InterruptorTaller : MonoBehaviour {
	public bool levantado=false;
	public Animation cierre;
	
	public void EjecutaInteraccion(){
		if(cierre.animation.isPlaying==false){
			cierre.transform.FindChild("Roller_Door04").audio.Play();
			if(levantado==false){
				cierre.animation.Play("levantarCierre");	
				levantado=true;
			}else{
				cierre.animation.Play("bajarCierre");	
				levantado=false;
			}
		}
	}
}
