/*
 * Spawns numbered spawn points for zombies. A batch is made at start, scaled by the mission
 * number, then one more each time the global kill count rises, until numZombies runs out. Each
 * instance gets a running index as its name, which becomes the zombie id, or a fixed name in
 * missions 12 and 17.
 */
using UnityEngine;
public class RespawnDeRespawns : MonoBehaviour {
public GameObject respawn;

public GameObject[] respawnArray;


public int numZombies;
private int ind = 8;
private int numZombiesIniciales;

public int zombiesDePartidaEnRespawn;

public int spawnRange = 30;

public int idFijo = -1;
 
	public void Awake () {
		numZombiesIniciales = Globals.numZombies;
		// Ids start just past the kill count; for example, with 8 kills the first spawn point is
		// named 9.
		ind = numZombiesIniciales +1;
	}
	public void Start () {
		GeneraZombies(zombiesDePartidaEnRespawn*Globals.mision);
	}
	public void OnEnable()
	{
		numZombiesIniciales = Globals.numZombies;
		ind = numZombiesIniciales +1;
	}
	public void Update () {
		// Because the count is compared against a saved copy, several kills between two frames
		// still add only one spawn.
		if (numZombiesIniciales < Globals.numZombies)
		{
			numZombiesIniciales=Globals.numZombies;
			if(numZombies>0)
			{
				GameObject obAux = (Instantiate(respawn, transform.position, transform.rotation) as GameObject);
				(obAux.GetComponent(typeof(EnemigoRespawn)) as EnemigoRespawn).spawnRange=spawnRange;
				if( Globals.mision == 12 || Globals.mision ==17) obAux.name="1";
				else obAux.name=""+ ind;
				ind = ind + 1 ;
				numZombies = numZombies -1 ;
			}
		}
	}


public void GeneraZombies(int num)
{
	if(respawnArray.Length > 0)
		respawn = respawnArray[Random.Range(0, respawnArray.Length)];
	for(int i = 0; i<num ; i++)
	{
		if(idFijo != -1)
			ind = idFijo;
		GameObject enAux = Instantiate(respawn, transform.position, transform.rotation) as GameObject;
		if( Globals.mision == 12 || Globals.mision ==17) enAux.name="1";
		else enAux.name=""+ ind;
		Debug.LogWarning("SACA UN ZOMBIE PARA: "+this.name+" CON NOMBRE: "+enAux.name);
		(enAux.GetComponent("EnemigoRespawn") as EnemigoRespawn).Inicializar();
		ind=ind+1;
	}
}
}
