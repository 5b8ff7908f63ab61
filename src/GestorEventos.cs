/*
 * Runs scripted story events from trigger volumes named EventoNN. When the player enters, the
 * object's name picks a case in one coroutine that plays animations and sounds, shows mission
 * messages, moves objects or loads scenes. At Start, FinMision's eventosLanzados record makes
 * events fired on an earlier visit count as triggered, or removes their whole parent if they have
 * no consequence. Several cases record themselves there too, set other FinMision flags or reach
 * other components by SendMessage.
 */
using UnityEngine;
using System.Collections;

public class GestorEventos : MonoBehaviour {
	/// <summary>
	/// Index into FinMision.eventosLanzados for this event.
	/// </summary>
	public int id;
	/// <summary>
	/// When false, an already-fired event deletes its parent object at load instead of staying
	/// armed.
	/// </summary>
	public bool tieneConsecuencia = true;
	/// <summary>
	/// Set once the event has run or was already fired; blocks any further trigger.
	/// </summary>
	private bool desencadenado;
	private GameObject eventoAux;
	
	public void Start () {

		// A fired Evento16 or Evento28 counts only if the sibling zombie tied to it is also
		// recorded as killed; otherwise it stays armed so the encounter can happen again.
		if((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).eventosLanzados[id])
			if(!this.name.StartsWith("Evento16") || this.name.StartsWith("Evento16") && (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).zombiesMuertos[((transform.parent.transform.FindChild("ZombieResucita").GetComponent(typeof(ZombieStatus)) as ZombieStatus).id)])
				if(!this.name.StartsWith("Evento28") || this.name.StartsWith("Evento28") && (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).zombiesMuertos[((transform.parent.transform.FindChild("GeoZombie").GetComponent(typeof(ZombieStatus)) as ZombieStatus).id)])
					if(tieneConsecuencia)
						desencadenado=true;
					else
						Destroy(this.transform.parent.gameObject);
						
		// Evento01 already fired: its consequence prefab is loaded from Resources under the event
		// name plus _consecuencia, placed at its own saved pose, and then this component removes
		// itself.
		if(desencadenado && this.name=="Evento01")
		{
			eventoAux = Resources.Load("Eventos/"+this.name+"_consecuencia") as GameObject;
			Instantiate(eventoAux,eventoAux.transform.position,eventoAux.transform.rotation);
			Destroy(this);		
		}
	}
	
	public void OnTriggerEnter (Collider other) {
		print (other.name);
		// Only the object named Player fires the event, and only once.
		if(!desencadenado && other.name=="Player")
		{
			desencadenado=true;
			StartCoroutine(tratarEvento(this.transform.name,other));
		}
			
	}
	/// <summary>
	/// Runs the case named by nombre; a case may yield across several seconds, and every case ends
	/// with a shared one-second wait.
	/// </summary>
	public IEnumerator tratarEvento(string nombre, Collider other)
	{
		GameObject player;
		player=GameObject.Find("PlayerCamera");
		Transform pauser = player.transform.FindChild("Pauser");
		// The Pauser under the player camera is told an event is running before any case executes.
		pauser.SendMessage("exeEvent");

		GameObject juego;
		juego= GameObject.Find("Player");

		vp_FPPlayerEventHandler juguete;
		juguete= juego.GetComponentInChildren(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
		switch(nombre)
		{
			case "Evento01":
				// Clears the sound trigger's zombie counters before leaving for the Evento01
				// scene.
				var soundTrig= GameObject.Find("SoundTrigger");
				
				(soundTrig.GetComponent(typeof(SoundTrigger)) as SoundTrigger).numZombies=0;
				(soundTrig.GetComponent(typeof(SoundTrigger)) as SoundTrigger).zombiesEnEscena=0;
				
				// The trigger outlives the load, so that the shared tail runs in the Evento01 scene.
				transform.parent=null;
				DontDestroyOnLoad(gameObject);
				Application.LoadLevel("Evento01");
				break;
			case "Evento02":
				vp_FPWeapon gun;

				Animation anim;
				
				anim=juego.GetComponentInChildren(typeof(Animation)) as Animation;
				// Plays the silencer alert and inspection clips back to back, waiting each clip's
				// length. It then returns to the weapon's idle clip, built from its controller
				// name, and makes the attached object interactive again as the current weapon
				// instance.
				gun= juguete.CurrentWeapon.Get() as vp_FPWeapon;
				
				anim.Play("AlertaSilenciador");
				
				GameObject.Find("Pisto2").animation.Play("Alerta");
				GameObject.Find("Pisto2").audio.Play();
				yield return new WaitForSeconds(anim.GetClip("AlertaSilenciador").length);
							
				anim.Play("Examinarsilenciador");
				yield return new WaitForSeconds(anim.GetClip("Examinarsilenciador").length);
				
				anim.Play("IdleSilenciador");
				
				anim.Play(gun.ID.NameInController + " Idle");
				gun.Attach.DynamicObject.IsInteractive=true;
				juguete.CurrentWeaponInstance.Set(gun.Attach.DynamicObject);
				
				yield return new WaitForSeconds(anim.GetClip("Examinarsilenciador").length);
				
				break;
			case "Evento03":
				// The throw starts first; a quarter second later the falling, opening and rolling
				// animations all start together.
				GameObject.Find("Throw").animation.Play("Evento03priMierteguy");
				yield return new WaitForSeconds(0.25f);
				GameObject.Find("priMierteguy").animation.Play("CaeShop");
				
				GameObject.Find("SoundPuerta2").audio.Play();
				GameObject.Find("Door1").animation.Play("Cae");
				GameObject.Find("Door2").animation.Play("Abre");
			
				GameObject.Find("SoundPuertaComicuro").audio.Play();
				GameObject.Find("Door3").animation.Play("Ajgara");
			
				GameObject.Find("Door4").animation.Play("Door");
				GameObject.Find("Door5").animation.Play("Door");
			
				GameObject.Find("Man1").animation.Play("MercadonaCae");
				GameObject.Find("Man2").animation.Play("MercadonaCae");
				
				GameObject.Find("ResterilloCarro1").animation.Play("CarroAvanza");
				GameObject.Find("ResterilloCarro2").animation.Play("lataCae");
				GameObject.Find("ResterilloCarro3").animation.Play("lataCae2");
				GameObject.Find("ResterilloCarro4").animation.Play("lataCae3");
				
				break;
			case "Evento04":
				Animation LevantaViejo;
				LevantaViejo= GameObject.Find("TheParca").GetComponent(typeof(Animation)) as Animation;
				
				GameObject.Find("SoundPuerta1").audio.Play();
				GameObject.Find("PuertaAbre").animation.Play("PuertaAbre");
				GameObject.Find("TheParca").animation.Play("LevantaseATheParca");
				
				// Waits the full get-up clip, so the message audio plays after the figure has
				// risen.
				yield return new WaitForSeconds(LevantaViejo.GetClip("LevantaseATheParca").length);
				GameObject.Find("MensajeComicuro").audio.Play();
				
				break;
			case "Evento05":
				GameObject mensaje;
				mensaje = GameObject.Find("Info");
				(mensaje.GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,24,false);
				
				break;
			case "Evento06":
				// Both the entering collider and the player get Movimientofantasmal; the camera
				// turns 90 degrees about the up axis as the scream plays.
				other.SendMessage("Movimientofantasmal");
				juego.SendMessage("Movimientofantasmal");
				
				Camera.main.audio.PlayOneShot(Resources.Load("Sounds/Evento06Scream") as AudioClip);
				Camera.main.transform.localRotation=Quaternion.AngleAxis(90,Vector3.up);
				GameObject.Find("Lamp").animation.Play("AbajoLampara");
				break;
			case "Evento07":
				GameObject objAux;
				
				// Depends on the mission. Missions 1 and 3 play the IniZombie spawn after one
				// second, and mission 1 adds a message six seconds later. Mission 11 plays the
				// appear clip and destroys that zombie when it ends. Other missions do nothing
				// here.
				if(Globals.mision==1)
				{
					yield return new WaitForSeconds(1);
					
					objAux = GameObject.Find("IniZombie");
					
					objAux.animation.Play();
					
					
					GameObject.Find("Nacere").audio.Play();
					
					yield return new WaitForSeconds(6);
					
					(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,27,false);

					
				}
				else if(Globals.mision==3)
				{
					yield return new WaitForSeconds(1);
					objAux = GameObject.Find("IniZombie");
					
					
					objAux.animation.Play();
					
					
					GameObject.Find("Nacere").audio.Play();
				}
				else if(Globals.mision==11)
				{
					Animation animSpawning;
					var spawning=GameObject.Find("ZombieMision11");
					spawning.SendMessage("nacerSound");
					spawning.animation.Play("aparecer2");
					animSpawning = spawning.GetComponentInChildren(typeof(Animation)) as Animation;
					yield return new WaitForSeconds(animSpawning.GetClip("aparecer2").length);
					Destroy(spawning);
					
					
				}
				break;
			case "Evento08":
				// Freezes the player at PosRomper, then stages a two-zombie scene with timed moves
				// from PosRomper2 to PosRomper4.
				playerStatus.canMove = false;
				juego.rigidbody.velocity=Vector3.zero;
				selectorStruct.nivelSiguienteAnim=0;
				juego.transform.position=GameObject.Find("PosRomper").transform.position;
				
				GameObject.Find("landing").audio.PlayOneShot(Resources.Load("Sounds/Golpe") as AudioClip);
				GameObject.Find("Curtain").animation.Play("Rompe");
				
				GameObject zomb1;
				GameObject zomb2;
				
				ZombieStatus estadoZomb2;
				
				zomb1=GameObject.Find("ZombieInterior");
				zomb2=GameObject.Find("ZombieRogelio");
				
				// Its resurrection count picks which ending plays below.
				estadoZomb2=(zomb2.GetComponent(typeof(ZombieStatus)) as ZombieStatus);

				zomb1.SendMessage("nacerSound");
				zomb2.SendMessage("nacerSound");
				
				zomb1.animation.Play("romper");
				zomb2.transform.parent.position=GameObject.Find("PosRomper2").transform.position;
				// zomb1 starts 10 units above zomb2's spot. After 5.25 s it moves to 1.5 units
				// above PosRomper3, and 1.75 s later it lands at PosRomper4 as it falls.
				zomb1.transform.parent.position=GameObject.Find("PosRomper2").transform.position+new Vector3(0,10,0);
				zomb2.animation.Play("enDameElPassword");

				
				GameObject.Find("RompeCristal").audio.Play();
				
				
				
				(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,28,false);
				
				yield return new WaitForSeconds(5.25f);
				zomb1.transform.parent.position=GameObject.Find("PosRomper3").transform.position+new Vector3(0,1.5f,0);
				yield return new WaitForSeconds(1.75f);
				
				GameObject.Find("landing").audio.PlayOneShot(Resources.Load("Sounds/Golpe") as AudioClip);
				zomb1.animation.Play("caerse");
				zomb1.transform.parent.position=GameObject.Find("PosRomper4").transform.position;
				playerStatus.gotHit=true;
				juego.rigidbody.velocity = Vector3.zero;
				GameObject.Find("Landing").animation.Play();
				
				yield return new WaitForSeconds(3);
				
				
				zomb1=GameObject.Find("ZombieInterior");
				zomb2=GameObject.Find("ZombieRogelio");
				
				zomb1.SendMessage("nacerSound");
				zomb2.SendMessage("nacerSound");
				Debug.Log("atacan");
				
				zomb1.animation.Play("disparo1");
				zomb2.animation.Play("disparo2");
				GameObject.Find("SHot").audio.Play();
				yield return new WaitForSeconds(1);
				
				
				zomb1.animation.Play("disparo3");
				zomb2.animation.Play("disparo4");
				GameObject.Find("SHot").audio.Play();
				yield return new WaitForSeconds(1);
				zomb1.animation.Play("disparo5");
				zomb2.animation.Play("disparo6");
				// Both branches split the disparo6 clip length. With a resurrection left, message
				// 34 shows at 90% and ResucitarDesdeEvento runs before zomb2 is set dead at 100%.
				// Otherwise zomb2 dies at 30% and message 33 shows at 100%.
				if(estadoZomb2.numResurrecciones>0)
				{
					yield return new WaitForSeconds((zomb2.animation.GetClip("disparo6").length)*0.9f);
					GameObject.Find("Info").SendMessage("pintarFrase",34);
					estadoZomb2.ResucitarDesdeEvento();
					yield return new WaitForSeconds((zomb2.animation.GetClip("disparo6").length)*0.1f);
					zomb2.GetComponentInChildren(typeof(ZombieStatus)).SendMessage("SetIsDead");
					zomb2.animation.Play("muereRogelio");

					
				}
				else
				{
					
					yield return new WaitForSeconds((zomb2.animation.GetClip("disparo6").length)*0.3f);
					zomb2.GetComponentInChildren(typeof(ZombieStatus)).SendMessage("SetIsDead");
					zomb2.animation.Play("muereRogelio");
					yield return new WaitForSeconds((zomb2.animation.GetClip("disparo6").length)*0.7f);
					GameObject.Find("Info").SendMessage("pintarFrase",33);
				}
				
				// After 15 seconds the text is removed and both zomb2's parent and this event's
				// parent are destroyed.
				yield return new WaitForSeconds(15);
				GameObject.Find("InfoTexts").SendMessage("takeTextOut");
				Destroy(estadoZomb2.transform.parent.gameObject);
				Destroy(this.transform.parent.gameObject);
				
				
				break;
			// Shows message 35 and sets the second encontrados flag in FinMision.
			case "Evento09":
				(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject, 35,false);
				(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).encontrados[1]=true;
				break;
			case "Evento10":
				anim = GameObject.Find("display").GetComponent(typeof(Animation)) as Animation;
				
				anim.Play();
				mensaje = GameObject.Find("Info");
				(mensaje.GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,36,false);
	
				break;
			case "Evento11":
				GameObject sonidOcultacion = GameObject.Find("SonidoZombies");
				// Activates the zombie sound object with its children, then 8.3 seconds later
				// sends nacerJefeSonaereo to the boss object.
				sonidOcultacion.SetActiveRecursively(true);
				
				yield return new WaitForSeconds(8.3f);
				GameObject.Find("JefeSonaereo").SendMessage("nacerJefeSonaereo");
				break;
			case "Evento12":
				// Puts the breakable window in a fixed pose and plays its kick animation. The
				// final glass part is then hidden and disabled, and a loose pane from Resources is
				// placed at its exact pose. Message 34 follows two seconds later.
				var idplayer = player.transform.FindChild("Player");	
				GameObject ventana;
			
				ventana = GameObject.Find("Ventana_Rompible_Base");
			
				ventana.transform.position=new Vector3(843.017f,6.64546f,491.2816f);
				ventana.transform.rotation=Quaternion.AngleAxis(30,Vector3.up);
				ventana.transform.FindChild("mvntVentana").gameObject.animation.Play("KickDoorWindowEvent");
			
				idplayer.transform.rotation=Quaternion.AngleAxis(-1.2449f,Vector3.up);
				var puerta = ventana.transform.FindChild("GlassPartFinal").gameObject;
			
				GameObject ventanaSuelta;
			
				ventanaSuelta = Instantiate(Resources.Load("Eventos/UnaVentanaSuelta")) as GameObject;
				puerta.renderer.enabled = false;
				puerta.collider.enabled = false;
			
				ventanaSuelta.transform.position = puerta.transform.position;
				ventanaSuelta.transform.rotation= puerta.transform.rotation;
				
				yield return new WaitForSeconds(2);
				(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,34,false);
				
				break;
			case "Evento13":
				GameObject.Find("MenEricArana").animation.Play("EricSalida");
				yield return new WaitForSeconds(1);
				GameObject.Find("SoundMuerteMenEric").audio.Play();
				break;
			case "Evento14":
				GameObject.Find("Info").SendMessage("pintarFrase", 37);
				break;
			case "Evento15":
				GameObject.Find("Llave").SendMessage("EntrarEnPinch");	
				break;	
			case "Evento18":
				GameObject.Find("Ascensor").SendMessage("AbrirPuerta",this.gameObject);	
				break;
			case "Evento22":
				// Records itself as fired before any wait. Mission 0 then re-enables the
				// ZombieResucita spawn point after 10 s; mission 6 sends
				// ReActivarZombieResucitadorEvento16 upwards and enables its status after 17.5 s.
				var zombiEvento16=GameObject.Find("ZombieResucita");
				(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).eventosLanzados[id]=true;
				(GameObject.Find("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,39,false);
				switch(Globals.mision)
				{
					case 0:
						yield return new WaitForSeconds(10);
						(zombiEvento16.GetComponent(typeof(EnemigoRespawn)) as EnemigoRespawn).enabled=true;
						break;
					case 6:
						yield return new WaitForSeconds(17.5f);
						SendMessageUpwards("ReActivarZombieResucitadorEvento16");
						(zombiEvento16.GetComponent(typeof(ZombieStatus)) as ZombieStatus).enabled=true;
						break;
					
				}
				
				
				
				break;
			case "Evento23":
				// Turns the player, ends the UFPS death state and sends ExitPuente to the mission
				// manager. It then closes the morgue door after a wait equal to its abrir clip.
				idplayer = player.transform.FindChild("Player");
			
				idplayer.transform.rotation=Quaternion.AngleAxis(-155,Vector3.up);
				juguete.StopDeath();
				
				GameObject mision;
				mision = GameObject.Find ("GestorMision");
				
				mision.SendMessage("ExitPuente");
				
				
				
				yield return new WaitForSeconds(GameObject.Find("PuertaMorgue").animation.GetClip("abrir").length);
				
				GameObject.Find("PuertaMorgue").animation.Play("cerrar");
				
				break;
			case "Evento24":
				yield return new WaitForSeconds(2);
				juguete.StopDeath();
				break;
			case "Evento25":	
				// Stops the player, passes this trigger to ExitLaboratorio, ends the death state,
				// shows message 28 and records itself as fired.
				mision = GameObject.Find ("GestorMision");
				juego.rigidbody.velocity = Vector3.zero;
				
				mision.SendMessage("ExitLaboratorio", this.gameObject);
				
				juguete.StopDeath();
				mensaje = GameObject.Find("Info");
				(mensaje.GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,28,false);
				(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).eventosLanzados[id]=true;
				break;	
			case "Evento26":
				DynamicObjectNodeAction action;
				DynamicObject interactuable;
				
				// Activates the final glass node action, then switches off its interactivity,
				// alongside message 40.
				action = GameObject.Find("CristaldeComicuroFinal").GetComponent(typeof(DynamicObjectNodeAction)) as DynamicObjectNodeAction;
				
				action.OnActivate();
				
				interactuable = GameObject.Find("CristaldeComicuroFinal").GetComponent(typeof(DynamicObject)) as DynamicObject;
				
				interactuable.IsInteractive = false;
				
				mensaje = GameObject.Find("Info");
				(mensaje.GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase(this.gameObject,40,false);				
				break;
			case "Evento27":
				zomb1=GameObject.Find("ZombieReceiver");
				zomb2=GameObject.Find("ZombieBlast");
				// Activates the dynamic object and alternates the two zombies' shot clips every
				// second. After three seconds the object is sent EngancharACamara, and both
				// zombies are destroyed 2.5 seconds after the last shots.
				action = GameObject.Find("Dynamic_Object" ).GetComponent(typeof(DynamicObjectNodeAction)) as DynamicObjectNodeAction;
				
				action.OnActivate();
				
				zomb1.animation.Stop();
				zomb2.animation.Stop();
				zomb1.animation.Play("disparo1");
				zomb2.animation.Play("disparo2");
				
				yield return new WaitForSeconds(1);
				zomb1.animation.Play("disparo3");
				zomb2.animation.Play("disparo4");
				yield return new WaitForSeconds(1);
				zomb1.animation.Play("disparo1");
				zomb2.animation.Play("disparo2");
				yield return new WaitForSeconds(1);
				GameObject.Find("Dynamic_Object" ).SendMessage("EngancharACamara");
				zomb1.animation.Play("disparo3");
				zomb2.animation.Play("disparo4");
				yield return new WaitForSeconds(1);
				zomb1.animation.Play("disparo1");
				zomb2.animation.Play("disparo2");
				yield return new WaitForSeconds(2.5f);
				
				Destroy(zomb1);
				Destroy(zomb2);
				
		
				break;
			case "Evento28":
				GameObject geoObj;
				geoObj = GameObject.Find("GeoZombie");
				// Wakes GeoZombie and records the event; ZombieStatus records the same entry on
				// GeoZombie's first hit, so either path leaves the same record.
				geoObj.SendMessage("ActivarZombieGeo");
				(GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).eventosLanzados[id]=true;
				break;
		}
		// Shared tail: one second after any case, Evento01 also sets the fog density to zero and
		// removes its kept trigger.
		yield return new WaitForSeconds(1);

		if(nombre=="Evento01")
		{
			RenderSettings.fogDensity=0;
			Destroy(gameObject);
		}
	}
}
