/*
 * Keeps a zombie idle until the player comes within rangeDetection. It then plays the scream,
 * pauses the ambient sound, turns on chasing and disables this check for good.
 */
using UnityEngine;
using System.Collections;

public class GordaIA : MonoBehaviour {

	private GameObject player;
	public Interaction_Chase interComp;
	public AudioSource grito;
	public AudioSource monsters;
	public float rangeDetection = 10;
	
	void Awake(){
		player = GameObject.Find("Player");
	}
	
	void Update(){
		float distance = Vector3.Distance(transform.position,player.transform.position);
		if(distance < rangeDetection){
			grito.Play();
			monsters.Pause();
			interComp.enabled = true;
			enabled = false;
		}
	}
	
	/// <summary>
	/// Plays the ambient sound for one second, then switches to the scream.
	/// </summary>
	IEnumerator Resucita(){
		monsters.Play();
		yield return new WaitForSeconds(1);
		monsters.Pause();
		grito.Play();
	}
	
	void CancelActiveRequest () {
		grito.Stop();
		monsters.Stop();
	}
}
