/*
 * After a 25-second delay, damages the player through EnemyHitPlayer messages: ten hits of 15, two
 * seconds apart, lasting about 20 seconds.
 */
using UnityEngine;
using System.Collections;

public class HelicopteroHitPlayer : MonoBehaviour {

	// Use this for initialization
	public IEnumerator Start () {
		yield return new WaitForSeconds(25);
		
		GameObject player = GameObject.Find("Player");
		
		StartCoroutine(DamageToPlayer(player, 10));
	}
	
	public IEnumerator DamageToPlayer(GameObject jug, int numHit){
		int i=0;
		while(i<numHit)
		{
			jug.SendMessage("EnemyHitPlayer",15);
			yield return new WaitForSeconds(2);
			i++;
		}
	}
}
