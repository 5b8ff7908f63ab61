/*
 * Runs the landing stage with no intro. Start sets the weapon globals and begins rounds, each of
 * which spawns one zombie from a randomly chosen point until the quota reaches zero. Update then
 * clears the stage.
 */
using UnityEngine;
using System.Collections;

public class GestorRellano : MonoBehaviour {

	public GameObject puntoRespawnA;
	public GameObject puntoRespawnB;
	public int totalZombiesToKill = 10;
	private int tMin = 2;
	private int tMax = 5;
	private int numZombiesKilled;
	private int totZombToKillAbs;
	private bool checkEnd;
	
	void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			tMin = 15;
			tMax = 20;
		}
		
		totZombToKillAbs = totalZombiesToKill;
		Globals.armaEquipada = "Escopeta";
		Globals.ataqueACuerpo = false;
		Globals.damageToEnemy = 1000;
		Globals.autoApunte = 5;
		numZombiesKilled = Globals.numZombies;
		Globals.desfaseZombie = 0;//inicializa zombies a matar por nivel
		NextRound();
	}
	
	void NextRound() {
		if(totalZombiesToKill > 0) {
			// Random.Range(0,2) yields 0 or 1, choosing point A or B; waits are 2 to 4 seconds, or
			// 15 to 19 on iPhone.
			StartCoroutine(Round(Random.Range(tMin,tMax),Random.Range(0,2)));
		}
		else {
			checkEnd = true;
		}
		
	}
		
	IEnumerator Round(int t, int mode){
		Debug.Log("SIGUIENTE RONDA CON ZOMBIESTOKILL == "+totalZombiesToKill);
		yield return new WaitForSeconds(t);
		// Once Globals.finPartida is set, the round chain stops without calling NextRound, so
		// checkEnd is never set.
		if(!Globals.finPartida) {	
			if(mode == 0 && totalZombiesToKill > 0){
				puntoRespawnA.SendMessage("GeneraZombies",1);
				totalZombiesToKill -= 1;
			}
			if(mode == 1 && totalZombiesToKill > 0){
				puntoRespawnB.SendMessage("GeneraZombies",1);
				totalZombiesToKill -= 1;
			}
			NextRound();
		}
	}
	void Update () {

		Debug.LogWarning("QUEDAN::: "+totalZombiesToKill+" ZOMBIES POR MATAR");
		
		if(checkEnd) {
			Debug.Log("NIVEL SUPERADO");
			GameObject.Find("Main Camera").camera.fieldOfView = 60;
			GameObject.Find("FIN").SendMessage("StageClear");
			this.enabled = false;
		}
	}
}
