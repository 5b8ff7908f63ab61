/*
 * Tracks the player's health, its on-screen segments and a breathing sound that grows more urgent
 * as health falls. Start sets full health to 10000, and Update starts one curar coroutine at a
 * time while health is below that. EnemyHitPlayer subtracts scaled damage and hides segments at
 * the 8000, 6000, 4000 and 2000 thresholds. On death it plays a sound and, after delays, either
 * fails the stage or loads FINALMUNDO1. respAct, the breathing child now playing, is shared by
 * both coroutines.
 */
using UnityEngine;
using System.Collections;

public class Status : MonoBehaviour
{	
	
	/// <summary>
	/// Segment 4 shows above 8000, 3 above 6000, 2 above 4000 and 1 above 2000; segment 0 is hidden
	/// only at death.
	/// </summary>
	public	MeshRenderer[] trozosVida;
	public	int vida;
	private int vidaInicial;
	private	int trozoDeCuracion;
	/// <summary>
	/// Set while curar runs, so Update never starts a second one.
	/// </summary>
	private bool curando;
	private GameObject respAct;
	
	
	//Plano para informar el estado de salud de manera visual
	public	GameObject PlanoVida;

	public void Start ()
	{
		vida = 10000;
		vidaInicial = vida;
		// 10000 / 50 gives 200 per heal tick, so refilling from zero takes about 50 seconds. A
		// tick can pass 10000, for example 9900 becoming 10100, which ends healing.
		trozoDeCuracion = vidaInicial / 50;
	}
	
	public void Update() {
		if ((!Globals.finPartida) && (Time.timeScale > 0)) {
			if ((vida < vidaInicial) && (!curando)) StartCoroutine(curar()); 
			// Pressing Y deals a 20-point hit through the same path as enemy damage.
			if (Input.GetKeyDown("y")) {
				StartCoroutine(EnemyHitPlayer(20f));
			}
		}
	}
	
	public IEnumerator curar () {
		curando = true;
		yield return new WaitForSeconds(1);
		vida = vida + trozoDeCuracion;
		// Segments return from the top down as health climbs past each threshold. Each block runs
		// only while its segment is hidden, so the breath changes once per crossing.
		if ((vida > 8000) && (!trozosVida[4].enabled)) {
			if (respAct != null) respAct.animation.Play("AudioDecrece");
			respAct = null;
			trozosVida[4].enabled = true;
		}
		if ((vida > 6000) && (!trozosVida[3].enabled)) {
			trozosVida[3].enabled = true;
			
			// Crossing 6000 or 4000 upward switches to Tranquila, crossing 2000 switches to
			// Intermedia, and above 8000 the breath fades and respAct is cleared.
			if ((respAct != null) && (respAct.name != "Tranquila")) {
				Debug.LogWarning("Poniendo Audio Tranquila");
				respAct.animation.Play("AudioDecrece");
				respAct = GameObject.Find("Respiracion").transform.FindChild("Tranquila").gameObject;
				respAct.audio.Play();
				respAct.animation.Play("AudioCrece");
			}
		}
		if ((vida > 4000) && (!trozosVida[2].enabled)) {
			trozosVida[2].enabled = true;
			if ((respAct != null) && (respAct.name != "Tranquila")) {
				Debug.LogWarning("Poniendo Audio Intermedia");
				respAct.animation.Play("AudioDecrece");
				respAct = GameObject.Find("Respiracion").transform.FindChild("Tranquila").gameObject;
				respAct.audio.Play();
				respAct.animation.Play("AudioCrece");
			}
		}
		if ((vida > 2000) && (!trozosVida[1].enabled)) {
			trozosVida[1].enabled = true;
			if ((respAct != null) && (respAct.name != "Intermedia")) {
				Debug.LogWarning("Poniendo Audio Panico");
				respAct.animation.Play("AudioDecrece");
				respAct = GameObject.Find("Respiracion").transform.FindChild("Intermedia").gameObject;
				respAct.audio.Play();
				respAct.animation.Play("AudioCrece");
			}
		}
		curando = false;
	}
	
	public IEnumerator EnemyHitPlayer ( float damage  )
	{	
		// Hits are ignored at zero or below and in god mode; damage of exactly 6.66 skips the
		// camera hit animation.
		if ((vida > 0) && (!Globals.godMode)) {
			if (damage != 6.66f) Camera.main.animation.Play ("golpeRecibido");
			// Damage is scaled and truncated; 20 with a factor of 1.5 removes 30.
			vida = (int) (vida - damage * Globals.damageToPlayer);
			//Sonido de daño recibido aleatorio: hijo de "Damaged" de 0 a 3
			GameObject.Find("Damaged").transform.FindChild(Random.Range(0, 4).ToString()).audio.Play();
			// The threshold blocks run in order, so the deepest one reached sets the breath. For
			// example, a hit from 7000 to 3500 ends on Intermedia.
			if (vida < 8001) trozosVida[4].enabled = false;
			if (vida < 6001) {
				if ((respAct != null) && (respAct.name != "Tranquila") && (respAct != null)) respAct.audio.Stop();
				trozosVida[3].enabled = false;
				if ((respAct == null) || (respAct.name != "Tranquila")) {
					respAct = GameObject.Find("Respiracion").transform.FindChild("Tranquila").gameObject;
					respAct.audio.Play();				
				}
				if (respAct != null) respAct.animation.Play("AudioCrece");
			}
			if (vida < 4001) {
				if ((respAct != null) && (respAct.name != "Intermedia") && (respAct != null)) respAct.audio.Stop();
				trozosVida[2].enabled = false;
				if ((respAct == null) || (respAct.name != "Intermedia")) {
					respAct = GameObject.Find("Respiracion").transform.FindChild("Intermedia").gameObject;
					respAct.audio.Play();
				}
				if (respAct != null) respAct.animation.Play("AudioCrece");
			}
			if (vida < 2001) {
				if ((respAct != null) && (respAct.name != "Panico") && (respAct != null)) respAct.audio.Stop();
				trozosVida[1].enabled = false;
				if ((respAct == null) || (respAct.name != "Panico")) {
					respAct = GameObject.Find("Respiracion").transform.FindChild("Panico").gameObject;
					respAct.audio.Play();					
				}
				if (respAct != null) respAct.animation.Play("AudioCrece");
			}
			//FIN MUSICA
			if (vida < 1) {
				trozosVida[0].enabled = false;
				respAct.audio.Stop();
				GameObject.Find("Muerte").audio.Play();
			}
			
			if (vida <= 0) {
				GameObject.Find("Muerte").audio.Play();
				// Death disables mouse look and waits 0.5 s before choosing an ending.
				Globals.jugadorMuerto = true;
				Globals.numVecesMuerto = Globals.numVecesMuerto + 1;
				(GetComponent(typeof(MouseLook)) as MouseLook).enabled = false;
				yield return new WaitForSeconds(.5f);
				// Nothing more happens if FIN is absent.
				if (GameObject.Find("FIN")) {
					// Outside Mision9-PisoMedeiros, control is removed, pitch and roll are reset,
					// and after 6 s StageFailed runs on FIN's FinMision.
					if (Globals.escenaCargada != "Mision9-PisoMedeiros") {
						Debug.LogWarning("JUGADOR HA MUERTO");
						Globals.playerControlable = false;
						Camera.main.animation.Play("muertePlayer");
						GameObject.Find("Player").transform.localEulerAngles = new Vector3 (0, GameObject.Find("Player").transform.localEulerAngles.y, 0);
						yield return new WaitForSeconds(6f);
						(GameObject.Find("FIN").GetComponent("FinMision") as FinMision).StartCoroutine((GameObject.Find("FIN").GetComponent("FinMision") as FinMision).StageFailed());
					} else {
						// In that scene, after 2 s the cameras, movement, sounds and joysticks are
						// shut down and FINALMUNDO1 is loaded.
						Camera.main.animation.Play("muertePlayer");
						yield return new WaitForSeconds(2f);
						if (GameObject.Find("Main Camera")) GameObject.Find("Main Camera").active = false;
						GameObject.Find("CameraDelHud").active = false;
						(GameObject.Find("Player").GetComponent(typeof(FirstPersonControl)) as FirstPersonControl).enabled = false;
						Destroy(GameObject.Find("Sonidos"));
						Destroy(GameObject.Find("Dual Joysticks"));
						Globals.escenaCargada = "FINALMUNDO1";
						Application.LoadLevel("FINALMUNDO1");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the health overlay at alpha vida / (vidaInicial + vida) for half a second, then clears
	/// it; 5000 health gives about 0.33.
	/// </summary>
	public IEnumerator efectoGolpeRecibido ()
	{
		Debug.LogWarning("INDICE DE TRANSPARENCIA: " + (vida / (vidaInicial + vida)));
		float transparencia;
		// Multiplying by 1f makes this a floating-point division.
		transparencia = vida / (vidaInicial + vida * 1f);
		Color myColor;
		myColor = PlanoVida.renderer.material.color;
		myColor.a = transparencia;
		PlanoVida.renderer.material.color = myColor;
		yield return new WaitForSeconds(0.5f);
		Color myColor2;
		myColor2 = PlanoVida.renderer.material.color;
		myColor2.a = 0;
		PlanoVida.renderer.material.color = myColor2;		
	}
}
