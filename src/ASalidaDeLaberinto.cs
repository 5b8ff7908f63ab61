/*
 * Exists only in demo mode; entering its trigger moves the Player object to (0,0,-5).
 */
using UnityEngine;

public class ASalidaDeLaberinto : MonoBehaviour {
	void Start () {
		if(!Globals.modoDemo)
			Destroy(gameObject);
	}
	
	void Update () {
	}
	
	//Control no heredado
	void OnTriggerEnter(){
		Globals.playerControlable = false;
		GameObject.Find("Player").transform.position = new Vector3(0,0,-5);
		Globals.playerControlable = true;
	}
}
