/*
 * A hit from the player deals 100 damage back and plays die.
 */
using UnityEngine;

public class GeoSano : MonoBehaviour 
{
	void Start ()
	{
	}
	
	void Update () 
	{
	}
	
	void PlayerHitEnemy(int zona)	
	{
		GameObject.Find("Player").SendMessage("EnemyHitPlayer", 100);
		
		animation.Play("die");
	}
}
