/*
 * On trigger entry, plays the door animation and sound, then after 0.75 seconds spawns one zombie
 * at each point and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class HordaParking : MonoBehaviour {

	public Animation cierre;
	public GameObject z1;
	public GameObject z2;
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	IEnumerator OnTriggerEnter(){
		cierre.Play();
		cierre.gameObject.audio.Play();
		Debug.LogWarning("LANZANDO HORDA TRAS ABRIR LAS PUERTAS");
		yield return new WaitForSeconds(0.75f);
		z1.SendMessage("GeneraZombies",1);
		z2.SendMessage("GeneraZombies",1);
		Destroy(gameObject);
	}
}
