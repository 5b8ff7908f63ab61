/*
 * Keeps one zombie tied to a spawn point, creating or removing it by distance to a target: the
 * player, or a random point to protect in zone-defence missions. The object's name is parsed as
 * the zombie id and checked against FinMision's kill record, so zombies already killed are not
 * spawned again. Once a zombie is spawned, this object reparents under it and follows it. Leaving
 * the range removes a live zombie, or destroys a dead one's whole object tree.
 */
using UnityEngine;
using System.Collections;

public class EnemigoRespawn : MonoBehaviour {
	
	/// <summary>
	/// Status of the spawned zombie; if not set in the editor it is taken from the first instance,
	/// and its health decides between removal and destruction when the target leaves the range.
	/// </summary>
	public ZombieStatus status;
	
	/// <summary>
	/// Rigidbody mass for spawned zombies; -1 keeps the prefab's mass.
	/// </summary>
	public float peso = -1;
	
	public float spawnRange = 10.0f;
	
	public string gizmoName;
	public GameObject enemyPrefab;
	// this should have a prefab linked in the editor
	
	// --- objetivo
	private float posInicial;
	public Transform player;
	// --- creado
	private GameObject currentEnemy;
	/// <summary>
	/// Edge flag so spawning and removal run once per crossing of spawnRange, not every frame.
	/// </summary>
	private bool wasOutside = true;

	public void Start()
	{
		Inicializar();
	}
	public void Inicializar()
	{
		// Clones skip setup; named instances run the kill lookup, so their name must parse as an
		// int index into zombiesMuertos.
		if (!this.name.Contains("Clone"))
		{
		   	if(GameObject.Find("Player"))
		   	{
		   		FinMision aux = GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision;
		   		Debug.Log("ID DEL ZOMBIE: "+this.name);
		   		
		   		if(aux.zombiesMuertos[int.Parse(this.name)]) // CONTROLADOR DE MUERTOS
			   	{
					GameObject.Destroy(gameObject);
			   	}
		   		else
		   		{
			   		if(aux.tipoMision!="ProtegerZona")
			   		{
						player = GameObject.Find("Player").transform;
						posInicial=this.transform.position.x;
			   		}
					else
					{
						
						int index = Random.Range(0,aux.puntosParaProteger.Length);
						player = aux.puntosParaProteger[index];
						
						Globals.zonaAProteger = player.gameObject;
						
						posInicial=this.transform.position.x;
						
						if(Globals.mision==12 && Random.value>0.7f) Globals.zonaAProteger = GameObject.Find("Player");
					}
					
				}
				
				
				
			}
			else
				if(Globals.mision==14 || Globals.mision==15) this.enabled = false;
		}
	}
	public void OnEnable()
	{
		enabled = true;
		Debug.Log("HABILITADO ENEMYRESPAWN");
		Inicializar();
	}
	
	 
	public void Update() {
		float distanceToPlayer = Vector3.Distance(transform.position, player.position);
		
		if(distanceToPlayer >= spawnRange)
		{
			if(currentEnemy && !wasOutside)
			{
				transform.parent.gameObject.SendMessage("CancelActiveRequest");
				if(status.health > 0)
				{
					gameObject.transform.parent = null;
					Destroy(currentEnemy);
				}
				else
				{
					Destroy(this.gameObject.transform.parent.gameObject);
				}
				
			}
			wasOutside = true;
		}
		else
		{
			
			if(!currentEnemy && wasOutside)
			{
				currentEnemy = Instantiate(enemyPrefab, transform.position, transform.rotation) as GameObject;
				(currentEnemy.GetComponent(typeof(ZombieStatus)) as ZombieStatus).id = int.Parse(this.name);
				if(!status)
					status = currentEnemy.GetComponent("ZombieStatus") as ZombieStatus;
				if(peso != -1)
				{
					currentEnemy.rigidbody.mass = peso;
				}
				gameObject.transform.parent = currentEnemy.transform;
				
				
			}
			
			if(!wasOutside && currentEnemy)
				transform.position =  currentEnemy.transform.position;
			wasOutside = false;
		}
	}
	
	

	public void OnDrawGizmos ()
	{
		Gizmos.color = new Color(1, 1, 1, 1);
		Gizmos.DrawIcon(transform.position, gizmoName + ".psd");
	}

	public void OnDrawGizmosSelected ()
	{
		Gizmos.color = new Color(0, 1, 1);
		Gizmos.DrawWireSphere(transform.position, spawnRange);
	}
	
	
	public IEnumerator OnLevelWasLoaded()
	{
		if(Application.loadedLevelName == "Mision14-ParkingPiso1" || Application.loadedLevelName == "Mision14-ParkingPiso2")
			this.enabled=true;
			
		if(Globals.mision==15)
		{
			yield return new WaitForSeconds(20);
			this.enabled=true;
		}
	}	
}
