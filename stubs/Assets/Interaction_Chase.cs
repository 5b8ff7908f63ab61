/*
 * A small working replacement for outside code that can't be had here, written from its callers
 * (ZombieAnimaciones, ComportamientoMedeiros, GordaIA).
 *
 * While enabled, gives the SteeringAgentComponent on the same object its goal: Globals.zonaAProteger
 * when set, else the GameObject "Player", read the first time it is asked (as ZombieAnimaciones
 * picks the target it attacks) and read again if that object is gone. CancelActiveRequest disables
 * it; ZombieAnimaciones.Resucita and the chase-starting callers enable it again.
 */
using UnityEngine;

public class Interaction_Chase : MonoBehaviour {

	Transform objetivo;

	public Transform Objetivo () {
		if (objetivo == null) {
			if (Globals.zonaAProteger != null)
				objetivo = Globals.zonaAProteger.transform;
			else {
				GameObject player = GameObject.Find("Player");
				if (player != null)
					objetivo = player.transform;
			}
		}
		return objetivo;
	}

	void CancelActiveRequest () {
		enabled = false;
	}
}
