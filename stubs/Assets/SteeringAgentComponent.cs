/*
 * A small working replacement for outside code that can't be had here, written from its callers
 * (ZombieAnimaciones, ComportamientoMedeiros, GordaIA, ZombieStatus, EnemigoRespawn).
 *
 * Walks its object to a goal by setting its Rigidbody's velocity. The goal comes from an enabled
 * Interaction_Chase on the same object, else from an enabled Interaction_Patrol. While it has a
 * goal it faces it and moves toward it horizontally at m_maxSpeed; within m_arriveDistance it
 * stops and sends OnSteeringRequestSucceeded (every step while it stays there, so a zombie at its
 * target keeps attacking). When an enabled interaction has no goal to give (no "Player", no
 * patrol nodes) it stops and sends OnSteeringRequestFailed, once until it has a goal again; with
 * no enabled interaction nothing is asked of it and it just stands still. Disabled, it stands
 * still. CancelActiveRequest (sent to a zombie that dies or is removed) drops the request: it
 * disables itself until someone enables it again (ZombieAnimaciones.Resucita).
 */
using UnityEngine;

public class SteeringAgentComponent : MonoBehaviour {

	// Speed in units per second; ZombieAnimaciones sets it per model and platform.
	public float m_maxSpeed = 3f;
	// Horizontal distance to the goal that counts as arrived (under the 2.5 of the zombie's attack).
	public float m_arriveDistance = 2f;

	// True once OnSteeringRequestFailed has been sent for the current lack of goal.
	bool falloAvisado = false;

	void FixedUpdate () {
		Interaction_Patrol patrulla = null;
		bool pedido = false;
		Transform objetivo = BuscarObjetivo(ref patrulla, ref pedido);

		if (objetivo == null) {
			Parar();
			if (!pedido)
				falloAvisado = false;
			else if (!falloAvisado) {
				falloAvisado = true;
				SendMessage("OnSteeringRequestFailed");
			}
			return;
		}
		falloAvisado = false;

		Vector3 hacia = objetivo.position - transform.position;
		hacia.y = 0;
		if (hacia != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(hacia);

		if (hacia.magnitude <= m_arriveDistance) {
			Parar();
			// The patrol moves on to its next node before anyone hears of the arrival.
			if (patrulla != null)
				patrulla.Siguiente();
			SendMessage("OnSteeringRequestSucceeded");
			return;
		}

		if (rigidbody != null)
			rigidbody.velocity = hacia.normalized * m_maxSpeed;
	}

	// The chase goes first; the patrol only when no chase gives a goal.
	// pedido tells whether any enabled interaction asked for a goal.
	Transform BuscarObjetivo (ref Interaction_Patrol patrulla, ref bool pedido) {
		Interaction_Chase persecucion = GetComponent(typeof(Interaction_Chase)) as Interaction_Chase;
		if (persecucion != null && persecucion.enabled) {
			pedido = true;
			Transform objetivo = persecucion.Objetivo();
			if (objetivo != null)
				return objetivo;
		}
		Interaction_Patrol patrulla2 = GetComponent(typeof(Interaction_Patrol)) as Interaction_Patrol;
		if (patrulla2 != null && patrulla2.enabled) {
			pedido = true;
			Transform objetivo = patrulla2.Objetivo();
			if (objetivo != null) {
				patrulla = patrulla2;
				return objetivo;
			}
		}
		return null;
	}

	void Parar () {
		if (rigidbody != null)
			rigidbody.velocity = Vector3.zero;
	}

	void OnDisable () {
		Parar();
		falloAvisado = false;
	}

	void CancelActiveRequest () {
		enabled = false;
		Parar();
	}
}
