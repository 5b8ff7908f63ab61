/*
 * Runs the rooftop stage: after a 34-second intro it spawns zombies from two respawn points in
 * timed rounds until the quota runs out, then clears the stage. Start sets the shared weapon and
 * damage globals. NextRound and Round call each other, so only one round coroutine runs at a time.
 * Update handles aim zoom by key or by a touch in the bottom-left third of the screen, and ends
 * the stage once checkEnd is set after the intro.
 */
using UnityEngine;
using System.Collections;

public class GestorAzotea : MonoBehaviour {

	public GameObject puntoRespawnA;
	public GameObject puntoRespawnB;
	public int goalInStatic = 10;
	public int totalZombiesToKill = 10;
	private int tMin = 10;
	private int tMax = 15;
	private int numZombiesKilled;
	private int totZombToKillAbs;
	private bool finCinematica;
	private bool zoomMode;
	private bool checkEnd;
	
	IEnumerator Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			tMin = 15;
			tMax = 20;
		}
		
		totZombToKillAbs = totalZombiesToKill;
		Globals.armaEquipada = "Escopeta";
		Globals.damageToEnemy = 1000;
		Globals.autoApunte = 5;
		numZombiesKilled = Globals.numZombies;
		Globals.desfaseZombie = 0;//inicializa zombies a matar por nivel
		yield return new WaitForSeconds(34);
		finCinematica = true;
		GameObject.Find("Helicoptero").animation.CrossFade("HelicopteroGIRO");
		Debug.Log("HELICOPTERO INICIA EL GIRO");
		NextRound();
	}

	void NextRound() {
		if(totalZombiesToKill > 0){
			// Integer Random.Range excludes tMax, so waits are 10 to 14 seconds, or 15 to 19 on
			// iPhone; mode 2 spawns at both points.
			StartCoroutine(Round(Random.Range(tMin,tMax),2));
		}
		else{
			checkEnd = true;
		}
	}
		
	IEnumerator Round(int t, int mode){
		Debug.Log("SIGUIENTE RONDA CON ZOMBIESTOKILL == "+totalZombiesToKill);
		yield return new WaitForSeconds(t);
		//if ayuda a llegar al minimo exacto
		if(mode == 2 && totalZombiesToKill == 1){
			puntoRespawnA.SendMessage("GeneraZombies",1);
			totalZombiesToKill -= 1;
		}
		if(mode > 0 && totalZombiesToKill > 0){
			puntoRespawnA.SendMessage("GeneraZombies",1);
			totalZombiesToKill -= 1;
		}
		if(mode < 3 && totalZombiesToKill > 0){
			puntoRespawnB.SendMessage("GeneraZombies",1);
			totalZombiesToKill -= 1;
		}
		NextRound();
	}
	
	void Update () {
		Trucos();
		Globals.ataqueACuerpo = false;
		
		Debug.LogWarning("QUEDAN::: "+totalZombiesToKill+" ZOMBIES POR MATAR");
		
		if(finCinematica) {
			
			if(Input.GetKeyDown(KeyCode.LeftShift)) {
				GameObject.Find("Main Camera").camera.fieldOfView = 30;
				((MouseLook)(GameObject.Find("Player").GetComponent("MouseLook"))).sensitivityX = 1;
				((MouseLook)(GameObject.Find("Player").GetComponent("MouseLook"))).sensitivityY = 1;
			}
	        if(Input.GetKeyUp(KeyCode.LeftShift)) {
				GameObject.Find("Main Camera").camera.fieldOfView = 60;
				((MouseLook)(GameObject.Find("Player").GetComponent("MouseLook"))).sensitivityX = 10;
				((MouseLook)(GameObject.Find("Player").GetComponent("MouseLook"))).sensitivityY = 10;
			}
	        
	        bool aimMode = false;
			// A touch held or moving in the bottom-left third of the screen turns zoom on;
			// zoomMode makes the camera and smoothing change only when the state flips.
			foreach (Touch toque in Input.touches) {
				if(toque.phase == TouchPhase.Stationary || toque.phase == TouchPhase.Moved){
					if(toque.position.x < Screen.width/3)
					{
						if(toque.position.y < Screen.height/3)
						{
							aimMode = true;
						}
					}
				}
			}
			if(aimMode && !zoomMode) {
				GameObject.Find("Main Camera").camera.fieldOfView = 30;
				GameObject.Find("Player").SendMessage("ChangeSmooth",2.5f);
				zoomMode = true;
			}
			else if(!aimMode && zoomMode) {
				GameObject.Find("Main Camera").camera.fieldOfView = 60;
				GameObject.Find("Player").SendMessage("ChangeSmooth",7);
				zoomMode = false;
			}
			if(checkEnd) {
				Debug.Log("NIVEL SUPERADO");
				GameObject.Find("Main Camera").camera.fieldOfView = 60;
				GameObject.Find("FIN").SendMessage("StageClear");
				this.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Holding T runs the game five times faster; on any frame without T, normal speed is set
	/// again.
	/// </summary>
	void Trucos(){
		if (Input.GetKey(KeyCode.T)){
			Time.timeScale = 5.0f;
		} 
		else{
			Time.timeScale = 1.0f;
		}
	}
}
