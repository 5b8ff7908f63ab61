/*
 * Drives a zombie's animations, sounds and combat reactions from messages sent by steering, player
 * hits and scripted events. Start picks a setup from which clips the rig has (walk01, sprint, or
 * name-based variants), then sets clip layers, speeds, the move clip typeWalk and the
 * platform-specific steering speed. Update plays the move clip while moving and drops to idle once
 * the game ends or a door transition is active. The flags hitPlaying and isDead are shared by
 * attacks, hit reactions, death in CancelActiveRequest and getting up in Resucita.
 */
using UnityEngine;
using System.Collections;

public class ZombieAnimaciones : MonoBehaviour {
	
	/// <summary>
	/// Target for distance checks and EnemyHitPlayer messages: the protected zone when one is set,
	/// otherwise the Player object.
	/// </summary>
	private GameObject player;
	public Animation zombieAnimComp;
	bool idleZombie = false;

	/// <summary>
	/// True while ataqueGorda runs, including its 0.5 s tail; it blocks new GORDA attacks and hits
	/// on GORDA.
	/// </summary>
	bool esperandoTrasAtaque = false;
	
	public GameObject sangre;
	public GameObject visceras;
	
	public float damage = 1f;
	/// <summary>
	/// Set when a hit reaction starts and cleared by Update once no reaction, getting-up or die
	/// clip plays; while set, walking and attacks pause.
	/// </summary>
	public bool hitPlaying = false;
	
	/// <summary>
	/// Name of the looping move clip; Start, Update, Resucita and the Medeiros messages change it.
	/// </summary>
	private string typeWalk = "andar";
	
	bool isDead = false;
	

	/// <summary>
	/// Capsule centre saved at death so Resucita can restore it.
	/// </summary>
	Vector3 posCenterPrevia;
	
	void Start () {
		if(Globals.zonaAProteger != null)
			player = Globals.zonaAProteger;
		else
			player = GameObject.Find("Player");
		// Random.Range with ints excludes the upper bound, so one of the children named 0 to 4
		// supplies the idle sound.
		audio.clip = GameObject.Find("IdleZombie").transform.Find(Random.Range(0, 5).ToString()).audio.clip;

		
		// For the walk01 rig, idle sits on layer 0, walking and running on 1, and one-shot actions
		// on 3 so they override movement while they play.
		if (zombieAnimComp["walk01"]) {
			zombieAnimComp["idle"].layer = 0;
			zombieAnimComp["idle"].wrapMode = WrapMode.Loop;
						
			zombieAnimComp["walk01"].layer = 1;
			zombieAnimComp["walk01"].wrapMode = WrapMode.Loop;

			zombieAnimComp["run"].layer = 1;
			zombieAnimComp["run"].wrapMode = WrapMode.Loop;
			
			zombieAnimComp["attack"].layer = 3;
			zombieAnimComp["attack"].wrapMode = WrapMode.Once;
			
			zombieAnimComp["headbutt"].layer = 3;
			zombieAnimComp["headbutt"].wrapMode = WrapMode.Once;
			
			zombieAnimComp["scratchidle"].layer = 3;
			zombieAnimComp["scratchidle"].wrapMode = WrapMode.Once;		
			
			zombieAnimComp["walk02"].layer = 3;
			zombieAnimComp["walk02"].wrapMode = WrapMode.Once;		
			
			zombieAnimComp["standup"].layer = 3;
			zombieAnimComp["standup"].wrapMode = WrapMode.Once;		
		}
		else if (zombieAnimComp["sprint"])
		{
			// Float range 0 to 1.1: above 0.6 gives walk, below 0.3 gives correr or sprint, and
			// 0.45, for example, leaves typeWalk at andar with the steering speed unchanged.
			float aleatorio = Random.Range(0.0f, 1.1f);
			
			// Mision 17. Zombies diferentes
			if (Application.loadedLevelName == "Mision17-Azotea")
			{
				if (aleatorio > 0.6f)
				{
					typeWalk = "walk";
					
					if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
						((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 3.7f + Globals.desfaseZombie;		
					else
						((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 60f + Globals.desfaseZombie;		
				}
				else
				{
					if (aleatorio < 0.3 || !zombieAnimComp["sprint"])
					{
						if (zombieAnimComp["correr"])
							typeWalk = "correr";
						else
							typeWalk = "sprint";
						
						if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
							((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 8.5f + Globals.desfaseZombie;		
						else
							((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 40f + Globals.desfaseZombie;			
					}
				}
			} 
			else
			{
				// Outside Mision17-Azotea this rig always runs with sprint.
				typeWalk = "sprint";
						
				if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
					((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 10.5f + Globals.desfaseZombie;		
				else
					((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 18f + Globals.desfaseZombie;
			}
			
			if (zombieAnimComp["walk"])
				zombieAnimComp["walk"].speed = 0.7f;
			
			if (zombieAnimComp["sprint"])
			{
				zombieAnimComp["sprint"].speed = 1.15f;
				zombieAnimComp["sprint"].wrapMode = WrapMode.Loop;			
			}
			
			if (zombieAnimComp["sprint2"])
			{
				zombieAnimComp["sprint2"].speed = 1.15f;
				zombieAnimComp["sprint2"].wrapMode = WrapMode.Loop;
			}
			
			// Attack-type clips play at half speed on this rig.
			zombieAnimComp["attack"].speed = 0.5f;
			zombieAnimComp["headbutt"].speed = 0.5f;
			zombieAnimComp["GolpeEnCabeza"].speed = 0.5f;
				
		}	
		else if (name != "Medeiros" && name != "ZombieMedeirosPeque(Clone)")
		{
			typeWalk = "correr";
			
			if (zombieAnimComp["idle"])
				zombieAnimComp["idle"].speed = 0.6f;
			
			zombieAnimComp["GolpeEnCabeza"].speed = 0.5f;
			
			zombieAnimComp["GolpeEnTorso"].speed = 0.5f;
			
			zombieAnimComp["attack"].speed = 1.2f;
			
			zombieAnimComp["die"].speed = 0.85f;
			
			zombieAnimComp["levantarse"].speed = 0.8f;
			
			if (zombieAnimComp["inicioCorrer"])
				zombieAnimComp["inicioCorrer"].speed = 0.58f;
				
			if (zombieAnimComp["correr"])
				zombieAnimComp["correr"].speed = 0.58f;	
			
			if (zombieAnimComp["paroCorrer"])
				zombieAnimComp["paroCorrer"].speed = 0.58f;	
			
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
				((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 8.5f + Globals.desfaseZombie;
			else
				((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 20f + Globals.desfaseZombie;
		}
		else if (name == "Medeiros")
		{
			zombieAnimComp["correr"].speed = 0.5f;
			zombieAnimComp["attack"].speed = 0.8f;			
			zombieAnimComp["andar"].speed = 0.5f;	
			zombieAnimComp["recibeGolpe"].speed = 0.5f;	
		}
		else
		{
			typeWalk = "corre";
			zombieAnimComp["arranca"].speed = 0.5f;
			zombieAnimComp["corre"].speed = 0.9f;
			zombieAnimComp["para"].speed = 0.5f;
			zombieAnimComp["attack"].speed = 0.95f;
			zombieAnimComp["recibeGolpe"].speed = 0.5f;	
			zombieAnimComp["die"].speed = 0.75f;
			zombieAnimComp["idle"].speed = 0.5f;	

			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
				((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 13.7f + Globals.desfaseZombie;	
			else
				((gameObject.GetComponent("SteeringAgentComponent")) as SteeringAgentComponent).m_maxSpeed = 23f + Globals.desfaseZombie;	
		}
	}	
	
void Update () {
		// Zombies act only while the game runs and no door transition is pending; otherwise the
		// else branch idles them.
		if (!Globals.finPartida && Globals.destinoPuerta == "")
		{
			// Both factors are 1, so run blends to weight 1*1 = 1 and walk01 to 1*(1-1) = 0.
			float m_forwardSpeed = 1.0f;
			float run = 1.0f;
	
			
			if (zombieAnimComp["walk01"]) {
 
		        if (rigidbody.velocity != Vector3.zero) {	
	                // run animation weight must get close to m_forwardSpeed
	                zombieAnimComp.Blend("run", m_forwardSpeed * run, 0.5f);
	                // walk animation is the opposite
	                zombieAnimComp.Blend("walk01", m_forwardSpeed * (1 - run), 0.5f);
	                // Keeps run and walk01 on layer 1 in step so the blend doesn't slip.
	                zombieAnimComp.SyncLayer(1);
		        } else {
	                zombieAnimComp.Blend("idle", 0.2f);
	            } 
				
			} else if (!isDead) {
				if(!hitPlaying)
				{
			        if (rigidbody.velocity != Vector3.zero)
					{
						// The move clip restarts only when no move or attack clip plays, so an
						// attack is not cut short.
						if(!zombieAnimComp.IsPlaying(typeWalk) && !zombieAnimComp.IsPlaying("headbutt") && !zombieAnimComp.IsPlaying("attack"))
						{
							// A rig with sprint2 re-picks between sprint and sprint2 on each
							// restart, 50/50.
							if (zombieAnimComp["sprint2"])
							{
								float aleatorio = Random.value;
								
								if (aleatorio < 0.5f)
									typeWalk = "sprint2";
								else
									typeWalk = "sprint";
							}
							
							zombieAnimComp.CrossFade(typeWalk);
						}
				
						// Comparing the clip switches to the looping run sound once instead of
						// restarting it every frame.
						if(name != "Medeiros" && audio.clip != GameObject.Find("ZombieRun").audio.clip)
						{
							audio.clip = GameObject.Find("ZombieRun").audio.clip;
							audio.loop = true;
							audio.Play();
						}
			        } 
					else 
					{
			        }
				}
				else
				{
					// The hit ends only when every reaction, getting-up and die clip has stopped;
					// the small Medeiros zombie also regains the steering turned off on the hit.
					if(!zombieAnimComp.IsPlaying("GolpeEnCabeza") && !zombieAnimComp.IsPlaying("GolpeEnTorso") && !zombieAnimComp.IsPlaying("recibeGolpe") && !zombieAnimComp.IsPlaying("levantarse") && !zombieAnimComp.IsPlaying("die"))
					{
						hitPlaying = false;
						
						if(name == "ZombieMedeirosPeque(Clone)")
							(gameObject.GetComponent(typeof(SteeringAgentComponent)) as SteeringAgentComponent).enabled = true;							
					}
				}
			}
		}
		else if (!idleZombie && !isDead)
		{
			// idleZombie is only ever set true in this class, so this idle sound and fade play
			// once.
			audio.clip = GameObject.Find("IdleZombie").transform.Find(Random.Range(0, 5).ToString()).audio.clip;
			audio.loop = false;
			audio.Play();
			idleZombie = true;
			
			if (zombieAnimComp["idleZ"])
				zombieAnimComp.CrossFade("idleZ");
			else
				zombieAnimComp.CrossFade("idle");
		}
	}

	IEnumerator ataqueGorda()
	{		
		// Set before the coroutine's first yield so OnSteeringRequestSucceeded won't start a
		// second attack.
		esperandoTrasAtaque = true;

		// On desktop, mouse look is off during the 1.5 s lunge and back on after the blow.
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
			((GameObject.Find("Player").GetComponent("MouseLook")) as MouseLook).enabled = false;
		zombieAnimComp.CrossFade("attack");

		GameObject.Find("Grito").audio.Pause();
		GameObject.Find("Ataque").audio.Play();
	
		// The 11-point blow lands after 1.5 s, then a further 0.5 s passes before GORDA may attack
		// again.
		yield return new WaitForSeconds(1.5f);
	
		GameObject.Find("Ataque").audio.Pause();
	
		GameObject.Find("Player").SendMessage("EnemyHitPlayer", 11);
		
		if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
			((GameObject.Find("Player").GetComponent("MouseLook")) as MouseLook).enabled = true;
			
		yield return new WaitForSeconds(0.5f);
	
		esperandoTrasAtaque = false;
	}

	/// <summary>
	/// Plays a random attack sound, waits 0.5 s and deals damage only if the zombie is still
	/// neither hit nor dead.
	/// </summary>
	IEnumerator ataqueZombieComun(float damage)
	{		
		if(!hitPlaying && !isDead)
		{
			audio.clip = GameObject.Find("AtaquesZombie").transform.Find(Random.Range(0, 5).ToString()).audio.clip;
			audio.loop = false;
			audio.Play();
			
			yield return new WaitForSeconds(0.5f);
		
			// A hit or death during the wait stops the blow.
			if(!hitPlaying && !isDead)
				player.SendMessage("EnemyHitPlayer", damage);		
		}
	}	
	
	/// <summary>
	/// Delays a second blow by 0.85 s, so a double attack lands at 0.5 s and at 1.35 s.
	/// </summary>
	IEnumerator LanzarSegundoAtaque(float damage)
	{		
		yield return new WaitForSeconds(0.85f);
	
		StartCoroutine(ataqueZombieComun(damage));
	}

	void OnSteeringRequestSucceeded() {
		// Attacks only while the player lives, no door transition is pending and the zombie is
		// neither hit nor dead.
		if (!Globals.jugadorMuerto && Globals.destinoPuerta == "" && !hitPlaying && !isDead) {
			// 2.5 units is the attack reach measured to the target chosen in Start.
			if (Vector3.Distance(transform.position, player.transform.position) < 2.5f)
			{
				if (!zombieAnimComp.IsPlaying("attack") && !zombieAnimComp.IsPlaying("headbutt"))
				{ 		
					if(name == "GORDA")
					{
						if (!esperandoTrasAtaque)
							StartCoroutine("ataqueGorda");
					}
					else
					{
						Debug.Log("ATAQUE");
						if(!hitPlaying)
						{
							// Integer range gives 0 or 1, an even split between attack and
							// headbutt, with attack as fallback when the rig has no headbutt.
							int aleatorio = Random.Range(0, 2);
							
							if(aleatorio == 0)
								zombieAnimComp.CrossFade("attack", 0.2f);
							else
							{
								if (zombieAnimComp["headbutt"])							
									zombieAnimComp.CrossFade("headbutt", 0.2f);
								else
									zombieAnimComp.CrossFade("attack", 0.2f);
							}
							
							// The move clip is blended at weight 0.35 under the attack; a sprint
							// rig blends sprint2.
							if (typeWalk == "sprint")
								zombieAnimComp.Blend("sprint2", 0.35f);
							else
								zombieAnimComp.Blend(typeWalk, 0.35f);

							if(name.StartsWith("ZombieMedeirosPeque"))
							{
								StartCoroutine(ataqueZombieComun(damage));
								StartCoroutine(LanzarSegundoAtaque(damage));
							}
							else
								StartCoroutine(ataqueZombieComun(damage));
						}
					}	
				} 	
				// In range with no attack playing, as when GORDA is waiting after her attack, the
				// zombie idles.
				if (!zombieAnimComp.IsPlaying("attack") && !zombieAnimComp.IsPlaying("headbutt"))
				{
					if (zombieAnimComp["idle"])
						zombieAnimComp.CrossFade("idle", 0.2f);
					else
						zombieAnimComp.CrossFade("idleZ", 0.2f);
				}
			}
		}
		else if(!hitPlaying)
		{
			if (zombieAnimComp["idleZ"])
				zombieAnimComp.CrossFade("idleZ");
			else
				zombieAnimComp.CrossFade("idle");			
		}

	}

	// this is called on failure
	void OnSteeringRequestFailed() 
	{
		// A new clip is chosen only when nothing is playing, so a failed request does not
		// interrupt a running animation.
		if(!zombieAnimComp.isPlaying)
		{
			if (zombieAnimComp["walk01"])
				zombieAnimComp.CrossFade("walk01");		
			else if(name == "GORDA")
				zombieAnimComp.CrossFade("correr");		
			else
			{
				zombieAnimComp.CrossFade(typeWalk);	
				Debug.Log("Metiendo anim: " + typeWalk);	
			}
		}	
	}	
	
	// Cuando el personaje le pega o le dispara al enemigo
	void PlayerHitEnemy(int zona)	
	{
		// Si no es la gorda o la gorda ha terminado su ataque
		if ((name != "GORDA") || (name == "GORDA" && !esperandoTrasAtaque))
		{	
			// Si no estaba ya herido ni estaba muerto (por si recibe varios disparos o varios golpes a la vez)
			if ((!isDead && !hitPlaying) || (zombieAnimComp.IsPlaying("sprint") || zombieAnimComp.IsPlaying("sprint2")))
			{	
				// A sprint or sprint2 clip still playing lets a hit react even when already hit or
				// dead.
				hitPlaying = true;
				
				// One of the children named 0 to 2 supplies the hit sound.
				audio.clip = GameObject.Find("GolpesZombie").transform.Find(Random.Range(0, 3).ToString()).audio.clip;
				audio.loop = false;
				audio.Play();

				if(name == "Medeiros")
				{
					zombieAnimComp.CrossFade("recibeGolpe");
					(GetComponent("ComportamientoMedeiros") as ComportamientoMedeiros).distanciaDeteccion = 10.0f;
					(GetComponent("ComportamientoMedeiros") as ComportamientoMedeiros).modo = 0;
					(GetComponent("Interaction_Chase") as Interaction_Chase).enabled = true;				
					// Medeiros clears hitPlaying at once, so the hit switches it to chasing
					// without pausing it.
					hitPlaying = false;
				}				
				else if(name == "ZombieMedeirosPeque(Clone)")
				{
					// Steering stays off until Update sees the recibeGolpe clip end.
					zombieAnimComp.Blend("recibeGolpe");
					(gameObject.GetComponent(typeof(SteeringAgentComponent)) as SteeringAgentComponent).enabled = false;
				}
				else
				{
					// Zone 0 is the head, and 1 and 2 the torso; any other value plays no
					// reaction, but the move clip is still queued.
					switch(zona)
					{
						case 0:
							zombieAnimComp.CrossFade("GolpeEnCabeza");
							break;
						case 1:
							zombieAnimComp.CrossFade("GolpeEnTorso");
							break;
						case 2:
							zombieAnimComp.CrossFade("GolpeEnTorso");
							break;
					}
	
					// Queued so running resumes when the reaction clip ends.
					if(zombieAnimComp["sprint"])
						zombieAnimComp.CrossFadeQueued("sprint");
					else
						zombieAnimComp.CrossFadeQueued("correr");
				}
		
			}
		}
		
	}
	
	/// <summary>
	/// Marks the zombie dead without the death animation, sound or blood.
	/// </summary>
	public void SetIsDead()
	{
		isDead = true;
	}
	
	IEnumerator CancelActiveRequest() 
	{
		// Medeiros never dies here, and a zombie already dying or getting up is skipped.
		if (name != "Medeiros" && !zombieAnimComp.IsPlaying("levantarse") && !zombieAnimComp.IsPlaying("die"))
		{
			isDead = true;
			
			audio.clip = GameObject.Find("MuertesZombie").transform.Find(Random.Range(0, 5).ToString()).audio.clip;
			audio.loop = false;
			audio.Play();	
				
			zombieAnimComp.CrossFade("die");

			// Si no se ha desactivado la sangre, se muestra el charco de sangre
			GameObject charcoSangre = null;
			// The pool prefab is loaded only when blood is on; the same test below guards its
			// spawn.
			if(Globals.sangreActivada != 0)
			{
				charcoSangre = Resources.Load("CharcoSangre") as GameObject;					
				Instantiate(visceras, transform.TransformPoint(new Vector3(0f, 1.5f, 0.15f)), visceras.transform.rotation);
			}
			
			// The body becomes a trigger and the capsule is laid along Z so the corpse lies flat;
			// Resucita undoes this.
			collider.isTrigger = true;
			
			(collider as CapsuleCollider).direction = 2;
			posCenterPrevia = (collider as CapsuleCollider).center;
      		(collider as CapsuleCollider).center = new Vector3(0.0f, 0.03f, 0.07265832f);
			
			// Tilts the body on X and Z while keeping its facing.
			transform.localEulerAngles = new Vector3(8.197026f, transform.localEulerAngles.y, -3.755578f);
			
			
			Vector3 pos;

			// GORDA's pool appears 1.5 s later and 1.75 ahead; other zombies wait 0.2 s and use an
			// offset in local space by name.
			if(name == "GORDA")
			{
				(collider as CapsuleCollider).center = new Vector3(0.0f, 0.0f, 1.053393f);
				yield return new WaitForSeconds(1.5f);
				pos = new Vector3(0, 0, 1.75f);
			}
			else
			{
				yield return new WaitForSeconds(0.2f);
				
				if(name.StartsWith("ZombieEstandar") || name.StartsWith("ZombieMedeirosPeque"))
					pos = new Vector3(0, 0, -2.0f);
				else
					pos = new Vector3(0.0167f, 0.0339f, -0.6157f);	
			}
			
			
			if(Globals.sangreActivada != 0)
			{
				GameObject sang = Instantiate(charcoSangre, transform.TransformPoint(pos), charcoSangre.transform.rotation) as GameObject;
				sang.animation.Play("sangreSuelo");
				sang.animation.PlayQueued("desapareceSangre");
				
				// The pool is removed after 15 s.
				Destroy(sang, 15.0f);			
			}			
		}
		

	}
	
	// Levantarse
	IEnumerator Resucita()
	{		
		// Gets the zombie back up: plays a groan, getting up, then idle queued.
		audio.clip = GameObject.Find("IdleZombie").transform.Find(Random.Range(0, 5).ToString()).audio.clip;
		audio.loop = false;
		audio.Play();		
		
		
		zombieAnimComp.CrossFade("levantarse");
		
		if (zombieAnimComp["idleZ"])
			zombieAnimComp.CrossFadeQueued("idleZ");
		else
			zombieAnimComp.CrossFadeQueued("idle");		
	
	
		collider.enabled = true;
		
		// After the getting-up time (3.25 s for GORDA, 2 s otherwise) the capsule stands on Y
		// again and regains the centre saved at death.
		if(name == "GORDA")
			yield return new WaitForSeconds(3.25f);		
		else 
			yield return new WaitForSeconds(2f);
	
		(collider as CapsuleCollider).direction = 1;

		(collider as CapsuleCollider).center = posCenterPrevia;
		collider.isTrigger = false;		
		
		// Sprint rigs vary their move clip after each revival; GORDA never switches to sprint.
		if (zombieAnimComp["sprint"])
		{
			// Le varío la animación;
			if(typeWalk == "sprint")
				typeWalk = "sprint2";
			else
			{
				if(name != "GORDA")
					typeWalk = "sprint";
			}
		}
			
		// Activamos de nuevo el comportamiento del enemigo
		(gameObject.GetComponent(typeof(Interaction_Chase)) as Interaction_Chase).enabled = true;	
		(gameObject.GetComponent(typeof(SteeringAgentComponent)) as SteeringAgentComponent).enabled = true;

		if(name == "GORDA")
			zombieAnimComp.CrossFade("correr");
		else
		{
			zombieAnimComp.CrossFade(typeWalk);
		}
		
		audio.clip = GameObject.Find("GolpesZombie").transform.Find(Random.Range(0, 3).ToString()).audio.clip;
		audio.Play();
		
		// Cleared last, so Update and steering resume only once collider, behaviour and clip are
		// restored.
		isDead = false;		
	}	
	
	/// <summary>
	/// Message handlers that switch the Medeiros move clip between running and walking.
	/// </summary>
	void MedeirosModoAtaque() 
	{
		typeWalk = "correr";
	}
	
	void MedeirosModoPatrulla() 
	{
		typeWalk = "andar";
	}

	/// <summary>
	/// Enables this component and starts sprint or sprint2 with equal odds.
	/// </summary>
	void ResucitarDesdeEvento() 
	{
		enabled = true;
	
		if(Random.value > 0.5)
			zombieAnimComp.CrossFade("sprint");
		else
			zombieAnimComp.CrossFade("sprint2");
	}	
	
	
	/// <summary>
	/// Enables this component only.
	/// </summary>
	void ActivarZombieGeo() 
	{
		enabled = true;
	}	
}
