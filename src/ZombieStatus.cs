/*
 * Holds a zombie's health and reacts to player hits, taking damage from a global value. At zero
 * health the zombie either schedules a resurrection or is recorded as killed in FinMision and
 * added to the global kill total. A kill may trigger brief slow motion, one specially named zombie
 * is never killed here, and certain named zombies fire story changes on death or first hit.
 */
using UnityEngine;
using System.Collections;

public class ZombieStatus : MonoBehaviour {

	public int id;
	
	public float health = 300;
	
	private float healthIni;
	public int numResurrecciones;
	//--- Bullet Time
	private bool bulletTime=false;
	
	private bool resucitando=false;
	
	public void Awake()
	{
		// Starting health is randomised by mission and saved, so a resurrection restores the same
		// value; in mission 12 about one zombie in five gets one resurrection.
		if(Globals.mision==13)
			health=Random.Range(1200,1500);
		else
			health=Random.Range(800,1400);
		healthIni=health;
		if(Globals.modoDemo && Globals.mision == 13)
			rigidbody.mass *= 1.5f;
		if(Globals.mision==12)
		{
			if(Random.value>0.8f)
				numResurrecciones=1;
			else
				numResurrecciones=0;
				
		}
		
	}
	public void Update () {
	}
	
	public IEnumerator BulletTime()
	{
		
		this.bulletTime=true;
		// About a 15% chance of slow motion: time scale 0.25 for 0.35 scaled seconds, which is
		// about 1.4 real seconds.
		if(Random.Range(0.0f,1.0f)>0.85f)
		{
			Time.timeScale = 0.25f;
			yield return new WaitForSeconds(0.35f);
			Time.timeScale = 1;
		}
			
		this.bulletTime=false;
	}
	
	public void PlayerHitEnemy (int zona){
		// Dead or resurrecting zombies ignore hits, so each life is counted as a kill at most
		// once.
		if(health<=0 || resucitando)
		 return;
		
		health -= Globals.damageToEnemy;
		
		// A disabled GeoZombie wakes on its first hit and marks its event as launched. It detaches
		// from its parent before destroying that parent, so the zombie itself survives.
		if(!this.enabled && this.name=="GeoZombie")
		{
			SendMessage("ActivarZombieGeo");
			(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).eventosLanzados[((transform.parent.Find("Evento28").GetComponent("GestorEventos") as GestorEventos).id)]=true;
			
			Transform padre=this.transform.parent;
			this.transform.parent=null;
			
			Destroy(padre.gameObject);
		}
		
		if((health<=0) && this.name!="Medeiros")
		{
			if(!bulletTime)
				StartCoroutine(BulletTime());
			if(numResurrecciones > 0)
			{
				StartCoroutine(comunicaResurreccion());
			}
			else
			{
				(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).zombiesMuertos[id]=true;
			
				Globals.numZombies++;
				Debug.LogWarning("TOTAL KILLED ZOMBIES: "+Globals.numZombies);
				gameObject.SendMessage("CancelActiveRequest");
				if(this.name=="GORDA")
				{
					(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(null, 25, true);
					(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(null, 26, false);

					GameObject.Find("Llave").SetActiveRecursively(true);
					GameObject.Find("Llave").collider.enabled = true;
					
					
					(GameObject.Find("FIN").GetComponent("FinMision") as FinMision).encontrados[0]=true;
 					
					((GameObject.Find("Puertas").transform.FindChild("Rellano")).GetComponent(typeof(DestinoPuerta)) as DestinoPuerta).puertaAbierta =true;
				}

			}
			
			
		}
	}
	public void PlayerKillEnemy()
	{
		(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).zombiesMuertos[id]=true;
		
		Globals.numZombies++;

		gameObject.SendMessage("CancelActiveRequest");
		Destroy(this.gameObject);
	}
	
	public void SetIsDead()
	{
		health = 0;
	}
	public IEnumerator comunicaResurreccion()
	{
		// Returns if a get-up or death clip is already running. Otherwise it blocks hits for a
		// random 1 to 9 seconds (the integer Random.Range excludes the max), restores full health
		// and sends Resucita.
		if((GetComponentInChildren(typeof(Animation)) as Animation).IsPlaying("levantarse") || (GetComponentInChildren(typeof(Animation)) as Animation).IsPlaying("die"))
			yield break;
		resucitando=true;
		
		gameObject.SendMessage("CancelActiveRequest");
		yield return new WaitForSeconds(Random.Range(1,10));
		

		health=healthIni;
		numResurrecciones--;
		SendMessage("Resucita");
		yield return new WaitForSeconds(1.5f);
		resucitando=false;
	}
	
	public void ResucitarDesdeEvento()
	{
		enabled=true;
		health=healthIni;
		numResurrecciones--;
		
		// Restores an upright, non-trigger capsule along the Y axis (direction 1), so the revived
		// body collides again.
		CapsuleCollider coll = GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
		coll.center=new Vector3(0,1,0);
		coll.radius=0.3f;
		coll.height=2.043896f;
		coll.direction=1;
		coll.isTrigger=false;
	}
	public void ActivarZombieGeo()
	{
		enabled=true;
		health=healthIni;
		numResurrecciones--;
	}
	
}
