/*
 * Handles mission pickups: weapons, ammo, rescuable people, objects to find and generic
 * interactables, all recorded in the FinMision component of the object named FIN. Start removes an
 * object whose slot in itemsRecogidos, rescatados or encontrados is already true. OnTriggerEnter
 * runs as a coroutine, and the object's name and tag choose which branches act when the Player
 * enters. Those branches update FinMision flags, weapon reserves or life counters, send DestroyIt
 * to Player and, in some missions, start CheckCompleted. Speech bubbles are raised by writing
 * idFrase and bocadilloActivo on FinMision.
 */
using UnityEngine;
using System.Collections;

public class ObjetoInteractuable : MonoBehaviour
{

	/// <summary>
	/// Index into whichever FinMision array matches this object's kind: itemsRecogidos, rescatados
	/// or encontrados.
	/// </summary>
	public	int id;
	/// <summary>
	/// Phrase shown in a speech bubble; 0 means none.
	/// </summary>
	public	int	numFrase;
	/// <summary>
	/// Weapon slot used to index reservaArmas and nombreArmas in the weapon branch.
	/// </summary>
	public	int numObjeto;
	/// <summary>
	/// Rounds added to a reservaArmas slot by the ammo branch.
	/// </summary>
	public	int numMunicion;
	/// <summary>
	/// In the rescue branch this is the number of increments to vidasVbles[0].number.
	/// </summary>
	public	int damage = 1;
	private GameObject nuevaArma;
	private float desfase;
	private GameObject personaje;
	private bool puedoInformar = true;
	
	// Use this for initialization
	public void Start ()
	{
		//Comprueba si ya está recogido este objeto previamente y si es así, se destruye
		if ((name == "ObjetoInteractuable") || (gameObject.tag == "Arma")) 
			if ((GameObject.Find("FIN").GetComponent("FinMision") as FinMision).itemsRecogidos[id]) Destroy(gameObject);
		// Each test runs separately, so an object matching more than one is checked against each
		// array.
		if (gameObject.tag == "Rescatable") 
			if ((GameObject.Find("FIN").GetComponent("FinMision") as FinMision).rescatados[id]) Destroy(gameObject);
		if (name == "ObjetoAEncontrar") 
			if ((GameObject.Find("FIN").GetComponent("FinMision") as FinMision).encontrados[id]) Destroy(gameObject);
	}
		
	//Si otro objeto entra en el área de pick-up y es el jugador (player), levanta el objeto llamando a la función DestroyIt.
	public IEnumerator OnTriggerEnter ( Collider other  ){
	  // Any collider entering a generic interactable starts a 2.5 s wait; every later branch in
	  // this method, including the item pickup, runs only after it.
	  if (name == "ObjetoInteractuable") {
		  desfase = 2.5f;
		  yield return new WaitForSeconds(desfase);
		  
		  // The bubble appears only while FIN is tagged MisionActiva, a phrase is set and
		  // Globals.bocadilloActivo is non-zero.
		  if (GameObject.Find("FIN").tag == "MisionActiva") {
			  if ((other.gameObject.tag == "Player") && (numFrase != 0) && (0 != Globals.bocadilloActivo)) {
				Debug.LogWarning("LANZADO MENSAJE" + numFrase);
				personaje = GameObject.Find("Avatar");
				GameObject.Find("FIN").GetComponent<FinMision>().bocadilloActivo = 3;
				GameObject.Find("FIN").GetComponent<FinMision>().idFrase=numFrase;			
				GameObject.Find("FIN").GetComponent<FinMision>().velocidadTweenOn=3000;
				GameObject.Find("FIN").GetComponent<FinMision>().idInvocadorCamaras=id;
				GameObject.Find("FIN").GetComponent<FinMision>().PonerBocadilloAct (true);
			  }
	 	   }
	 	   //Lo añadimos al inventario tenga o no frase
		   if (other.gameObject.tag == "Player") StartCoroutine(GameObject.Find("Llave").GetComponent<Interruptor>().RevisarNewItem (2));
	   }
	  // Clones this object once per round in reservaArmas[numObjeto], names each clone from
	  // nombreArmas and tags it ArmaRecogida, so touching a clone later takes the full-weapon
	  // branch. For example, a reserve of 3 makes three clones, and a reserve of 0 makes none.
	  // Globals.nombreObjetoRecogido keeps the last clone's name, and the ammo branch reads it.
	  if (other.gameObject.CompareTag("Player") && (gameObject.tag == "Arma")) {
		  for (int i = 0; i < GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[numObjeto]; i++) {
			  nuevaArma = Instantiate(gameObject, Vector3.zero, Quaternion.identity) as GameObject;
			  nuevaArma.name = GameObject.Find("FIN").GetComponent<FinMision>().nombreArmas[numObjeto];
			  Globals.nombreObjetoRecogido = nuevaArma.name;
			  nuevaArma.tag = "ArmaRecogida";
		  }
		  // Start removes this object whenever it runs with this flag set.
		  GameObject.Find("FIN").GetComponent<FinMision>().itemsRecogidos[id] = true;
		  
		  //si hay que destruirse, destruirse
		  if (gameObject.GetComponent<DestruyeAlEntrar>()) {
			  // Objects carrying DestruyeAlEntrar count as one enemy fewer when picked up.
			  GameObject.Find("FIN").GetComponent<FinMision>().numEnemigosRestantes -= 1;
			  if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva==1) StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
			  Destroy(gameObject);
		  }
		  
		  // The weapon phrase follows after 1 s only when this slot's reserve is below 2; for
		  // example, 1 shows it and 3 does not.
		  if (numFrase > 0) {
			  if (GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[numObjeto] < 2) {
				  desfase = 1;
				  yield return new WaitForSeconds(desfase);
				  GameObject.Find("FIN").GetComponent<FinMision>().idFrase = numFrase;
				  GameObject.Find("FIN").GetComponent<FinMision>().bocadilloActivo = 3;
			  }
		  }
	  }
	  
	  //RECOGER ARMA COMPLETA
	  if (other.gameObject.CompareTag("Player") && (gameObject.tag == "ArmaRecogida")) {
		  // The shotgun and bazooka clones move Interruptor.ActIndex on through MensajeMision's
		  // CambiaLlave only from the expected previous step (1 to 2, then 2 to 3). A clone with
		  // any other name is not destroyed and only runs the completion check.
		  if (gameObject.name == "EscopetaRecogida") {
			  //Conseguimos escopeta -> ActIndex=2
			  if (GameObject.Find("Llave").GetComponent<Interruptor>().ActIndex == 1) GameObject.FindWithTag("MensajeMision").SendMessage("CambiaLlave",2);
			  GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
		  } else {
			  if (gameObject.name == "BazukaRecogida") {
			  	  //Conseguimos bazuka activo -> ActIndex = 3
			      if (GameObject.Find("Llave").GetComponent<Interruptor>().ActIndex == 2) GameObject.FindWithTag("MensajeMision").SendMessage("CambiaLlave",3);
				  GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
			  }
		  }
		  if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva==1) StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
	  }
		  
	  //RECOGER MUNICIÓN
	  if (other.gameObject.CompareTag("Player") && (gameObject.tag == "Municion")) {
		  // Ammo goes to the reserve of the weapon named last in Globals.nombreObjetoRecogido:
		  // pistol slot 0, shotgun 1, bazooka 2. For example, with ArmaEscopeta last and
		  // numMunicion 5, reservaArmas[1] grows by 5; any other name adds nothing.
		  if (GameObject.Find(Globals.nombreObjetoRecogido).name == "ArmaPistola") {
			  GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[0] = GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[0] + numMunicion;
		  } else {
			  if (GameObject.Find(Globals.nombreObjetoRecogido).name == "ArmaEscopeta") {
				  GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[1] = GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[1] + numMunicion;
			  } else {
				  if (GameObject.Find(Globals.nombreObjetoRecogido).name == "ArmaBazuka") {
					  GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[2] = GameObject.Find("FIN").GetComponent<FinMision>().reservaArmas[2] + numMunicion;
				  }
			  }
		  }
		  if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva==1) StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
		  GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
	  }
		
		//RECOGER RESCATE
		if (other.gameObject.CompareTag("Player") && (gameObject.tag == "Rescatable") && (GameObject.Find("Llave").GetComponent<Interruptor>().ActIndex == 3)) {
			// Rescue needs ActIndex 3 and acts once per id. Each pass adds one life, and only the
			// first five passes update the weapon queue and icon, passing 5 + (count − 1); a count
			// of 1 becoming 2 sends icon 6.
			if (!GameObject.Find("FIN").GetComponent<FinMision>().rescatados[id]) {
				GameObject.Find("FIN").GetComponent<FinMision>().rescatados[id] = true;
				for (int i = 0; i < damage; i++) {
					GameObject.Find("FIN").GetComponent<FinMision>().vidasVbles[0].number++;
					if (i < 5) {
						GameObject.FindWithTag("MensajeMision").SendMessage("ModificarColaArmas");
						GameObject.FindWithTag("MensajeMision").SendMessage("ModificarIconoArmaA", 5 + (GameObject.Find("FIN").GetComponent<FinMision>().vidasVbles[0].number - 1));
					}
				}
				AudioSource.PlayClipAtPoint(GameObject.FindWithTag("sonidos").GetComponent<AudioSourceManager>().SubidaVida, transform.position);
				GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
				// For rescues, finds and item pickups, only missions 9 and 15 run the completion
				// check.
				if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 9) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				} else if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 15) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				}
				if (numFrase > 0) {
					Debug.LogWarning("Lanzada frase de rescate " + numFrase );
					GameObject.Find("FIN").GetComponent<FinMision>().bocadilloActivo = 3;
					GameObject.Find("FIN").GetComponent<FinMision>().idFrase = numFrase;
				}
			}
		}
	
		//RECOGER ENCUENTRO
		if (other.gameObject.CompareTag("Player") && (name == "ObjetoAEncontrar")) {
			// Follows the rescue pattern without the ActIndex gate or extra lives: set the flag
			// once, play the life-up sound, send DestroyIt, then raise a phrase if one is set.
			if (!GameObject.Find("FIN").GetComponent<FinMision>().encontrados[id]) {
				GameObject.Find("FIN").GetComponent<FinMision>().encontrados[id] = true;
				AudioSource.PlayClipAtPoint(GameObject.FindWithTag("sonidos").GetComponent<AudioSourceManager>().SubidaVida, transform.position);
				GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
				if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 9) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				} else if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 15) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				}
				if (numFrase > 0) {
					GameObject.Find("FIN").GetComponent<FinMision>().bocadilloActivo = 3;
					GameObject.Find("FIN").GetComponent<FinMision>().idFrase = numFrase;
				}
			}
		}
		
		//RECOGER ITEM
		if (other.gameObject.CompareTag("Player") && (name == "ObjetoInteractuable")) {
			// For generic interactables this runs only after the 2.5 s wait at the top.
			if (!GameObject.Find("FIN").GetComponent<FinMision>().itemsRecogidos[id]) {
				GameObject.Find("FIN").GetComponent<FinMision>().itemsRecogidos[id] = true;
				AudioSource.PlayClipAtPoint(GameObject.FindWithTag("sonidos").GetComponent<AudioSourceManager>().SubidaVida, transform.position);
				GameObject.Find("Player").SendMessage("DestroyIt", gameObject);
				if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 9) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				} else if (GameObject.Find("FIN").GetComponent<FinMision>().misionActiva == 15) {
						StartCoroutine(GameObject.Find("FIN").GetComponent<FinMision>().CheckCompleted());
				}
				if (numFrase > 0) {
					GameObject.Find("FIN").GetComponent<FinMision>().bocadilloActivo = 3;
					GameObject.Find("FIN").GetComponent<FinMision>().idFrase = numFrase;
				}
			}
		}
		
		// The detector acts once because retagging itself DestruyeAlPasar makes the PuertaCerrada
		// test fail on later entries. It also makes Bombilla023 Interruptible and lets this object
		// fall under gravity.
		if (name == "DetectorSustoMonster") {
		  if ((gameObject.tag == "PuertaCerrada") && (other.gameObject.CompareTag("Player"))) {
			  gameObject.tag = "DestruyeAlPasar";
			  GameObject.Find("Bombilla023").tag = "Interruptible";
			  transform.rigidbody.useGravity = true;
		  }
	  }
	}
}
