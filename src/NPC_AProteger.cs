/*
 * Protected NPC that loses damage health per EnemyHitPlayer message and shows blood for 3 s.
 */
using UnityEngine;

public class NPC_AProteger : MonoBehaviour {
	
	
	// NPC Properties
	public GameObject sangre;
	public int health = 4;
	public int damage = 1;
	

	void Start () {
	
	}
	
	void Update () {
	}
	
	void EnemyHitPlayer() {
		if(sangre != null)
		{
			GameObject c = Instantiate(sangre, transform.position, Quaternion.identity) as GameObject;			
			Destroy(c, 3.0f);
		}
		
		health -= damage;	
		
		// With health 4 and damage 1 the fourth hit sends StageFailed, unless the game already
		// ended.
		if(health <= 0 && !Globals.finPartida)
		{
			Debug.LogWarning("HAN MUERTO. FIN DE LA PARTIDA");
			GameObject.Find("FIN").SendMessage("StageFailed");
		}
	}
}
