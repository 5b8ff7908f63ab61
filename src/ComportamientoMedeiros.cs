/*
 * Switches a zombie between patrol (modo 1) and chase (modo 0) by turning the steering, chase and
 * patrol components on and off, based on how far away the player is and which side they are on.
 * Awake keeps steering off until Start has waited two seconds and queued the wake-up animations.
 * Each mode change sends a message so other components on the object can react. Reaching a patrol
 * point pauses the zombie for five seconds before it walks on.
 */
using UnityEngine;
using System.Collections;

public class ComportamientoMedeiros : MonoBehaviour {

	public Animation zombieAnimComp;
	public SteeringAgentComponent steeringComp;
	public Interaction_Chase intChaseComp;
	public Interaction_Patrol intPatrolComp;
	public int modo = 1;
	
	public float distanciaDeteccion = 3;
	private Transform posJugador;
	
	void Awake(){
		steeringComp.enabled = false;
		zombieAnimComp["observar"].speed	= 0.5f;
		zombieAnimComp["andar"].speed		= 0.5f;
		zombieAnimComp["correr"].speed		= 0.7f;
		
	}
	
	IEnumerator Start () {
		//Referencia al jugador para gestion de modos
		posJugador = GameObject.Find("Player").transform;

		//Intro medeiros
		yield return new WaitForSeconds(2);
		steeringComp.enabled = true;
		zombieAnimComp.CrossFade("despierta");
		zombieAnimComp.CrossFadeQueued("arrancaAndar");
		zombieAnimComp.CrossFadeQueued("andar");
	}
	
	void FixedUpdate () {

		//GESTION DE MODOS
		float distanciaDelPlayer = Vector3.Distance(posJugador.position, transform.position);
		//Si estamos en modo patrulla debe estar lejos, o muy cerca por detrás
		if(distanciaDelPlayer < distanciaDeteccion) {
			if(modo != 0) {
				// A positive local z means the player is in front; when the player is behind,
				// detection needs a distance under one unit.
				if(transform.InverseTransformPoint(posJugador.position).z > 0 || distanciaDelPlayer < 1) {
					Debug.LogWarning("MEDEIROS TE HA DETECTADO POR ESTAR MUY CERCA!!!");
					modo = 0;
					steeringComp.enabled = true;
					intChaseComp.enabled = true;
					intPatrolComp.enabled = false;
					SendMessage("MedeirosModoAtaque");
				}
			}
		}
		else {
			// Checking modo first means the components are switched and the message is sent only
			// once per change, not on every physics step.
			if(modo != 1) {
				modo = 1;
				steeringComp.enabled = true;
				intChaseComp.enabled = false;
				intPatrolComp.enabled = true;
				SendMessage("MedeirosModoPatrulla");
			}
		}
	}

	IEnumerator OnSteeringRequestSucceeded () {
		if(modo == 1) {
			Debug.LogWarning("Llega a su destino");
			steeringComp.enabled = false;
			zombieAnimComp.animation.CrossFade("idle");
			zombieAnimComp.animation.Blend("observar");
			yield return new WaitForSeconds(5);
			zombieAnimComp.animation.CrossFade("andar");
			steeringComp.enabled = true;
		}
	}

	void CancelActiveRequest () {
		zombieAnimComp.animation.CrossFade("idle");
	}
}
