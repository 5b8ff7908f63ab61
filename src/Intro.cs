using System;
using UnityEngine;
using System.Collections;

[Serializable]
[RequireComponent (typeof(CharacterController))]
public class Intro : MonoBehaviour {
	/**1. Variables*/
	//Objetos controlados
	public Joystick moveTouchPad;
	public Joystick rotateTouchPad;
	public Transform cameraPivot;	
	//Velocidad del personaje
	public float forwardSpeed = 4.0f;
	public float backwardSpeed = 1.0f;
	public float sidestepSpeed = 1.0f;
	public float jumpSpeed = 8.0f;
	public float inAirMultiplier = 0.25f; // Limit air control
	//Velocidad rotación personaje
	public Vector2 rotationSpeed = new Vector2(50, 25);
	//Variables tilt
	public float tiltPositiveYAxis = 0.6f;
	public float tiltNegativeYAxis = 0.4f;
	public float tiltXAxisMinimum = 0.1f;
	//Atajos
	 Transform thisTransform;
	 CharacterController character;
	//Variables auxiliares
	 Vector3 cameraVelocity;
	 Vector3 velocity; // Used for continuing momentum while in air
	public bool canJump = true;
	 Vector3 origen;
	 Vector3 destino;
	 RaycastHit hit;
	 GameObject auxArma;
	 GameObject auxBullet;
	 GameObject auxParticula;
	 GameObject auxFogueo;
	 GameObject auxParticulaSangre;
	public GameObject sangre;
	public GameObject bullet;
	public GameObject chispas;
	public GameObject fogueo;
	public float fireRate=0.2f;
	 float nextFire;
	 int layerMask=1 << 8;
	public GameObject arma;
	public int turno=2;
	public AudioClip shot;
	public float speed = 0.1F;
	public GameObject armaActual;
	public int numBalas;
	float posInicialCamara;
	float angulo;
	public float oscilacion;
	public float factor;
	public float rangoAutoAIM;
	 Vector3 targetAutoAIM = Vector3.zero;
	public bool disparando;
	public bool modoDisparo;
	public float destinoX;
	public float destinoY;
	public Vector3 destinoRot;
	public float smooth = 2.0f;
	 int zonaImpacto;
	public string armaPorDefecto;
	 GameObject nuevaArma;
	public Transform posPlayer;
	
	/**2. Start*/
	public virtual IEnumerator  Start (){
		layerMask = ~layerMask;//Volteo la mascara (queremos detectar el resto de mascaras y ponemos la de los enemigos a FALSE)
		Globals.playerControlable = true;
		posInicialCamara = Camera.main.transform.localPosition.y;
		armaActual = GameObject.Find ("Arma").GetComponentInChildren(typeof(Animation)).gameObject;
		ajustarVelocidadAnimacionesArma(armaActual);
		armaActual.animation.Play ("idle");
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;	
		GameObject spawn = GameObject.Find ("PlayerSpawn");
		if(spawn)
			thisTransform.position = spawn.transform.position;
		yield return new WaitForSeconds(4);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 10, true);
		yield return new WaitForSeconds(6);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 11, true);
		yield return new WaitForSeconds(5);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 12, true);
		yield return new WaitForSeconds(5);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 13, true);
		yield return new WaitForSeconds(5);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 14, true);
		yield return new WaitForSeconds(5);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 15, true);
		yield return new WaitForSeconds(5);
		Debug.Log("PINTA1");
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 16, false);
		yield return new WaitForSeconds(5);
	}

	/**3 Ajustar Velocidad+*/
	public virtual void ajustarVelocidadAnimacionesArma(GameObject armaActual){
		//ajustamos la velocidad de la animación idle
		armaActual.animation["idle"].speed = 0.6f;
		//ajustamos la velocidad de correr
		armaActual.animation["correr"].speed = 1.4f;
		//ajustamos la velocidad de ataque
		armaActual.animation["ataque"].speed = 1.2f;
		//ajustamos la velocidad de cambio de arma
		armaActual.animation["bajar"].speed = 0.4f;
		armaActual.animation["subir"].speed = 0.5f;
		//Ajustamos la velocidad de disparo (en caso de que sea necesario)
		if(armaActual.animation["disparo"])
			armaActual.animation["disparo"].speed = 1.2f;
	}

	/**4 Eventos*/
	public virtual void  OnEndGame (){
		//Desactivamos los touchpads
		moveTouchPad.Disable();
		if(rotateTouchPad)
			rotateTouchPad.Disable();
		//Desactivamos el script
		enabled = false;
	}

	public virtual void Update (){
		//Actualizamos solamente si podemos controlar al personaje
		if(Globals.playerControlable){	
			//AUTOAIM
			targetAutoAIM = Vector3.zero;
			if(Globals.autoApunte != 0){
				RaycastHit[] hit_raycast=null;
				CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
				Vector3 pt1=Camera.main.transform.position;
				Vector3 pt2=Camera.main.transform.position;
				Debug.DrawRay(pt2, Camera.main.transform.forward*50f, Color.red);
				hit_raycast=Physics.CapsuleCastAll(pt1, pt2, controller.radius*rangoAutoAIM, Camera.main.transform.forward, 50f);
				//Recorro todos los objetos con los que he colisionado
				for(int i = 0; i < hit_raycast.Length; i ++){
					if(hit_raycast[i].transform.tag=="Enemigo"){
						float distanciaY = hit_raycast[i].point.y - hit_raycast[i].transform.position.y;
						if(distanciaY >= 2){
							zonaImpacto = 0;
							targetAutoAIM = hit_raycast[i].transform.position + new Vector3(0,2.5f,0) - Camera.main.transform.position;
						}
						else if(distanciaY < 2 && distanciaY >= 1){
							zonaImpacto = 1;
							targetAutoAIM = hit_raycast[i].transform.position + new Vector3(0,1.5f,0) - Camera.main.transform.position;
						}
						else{
							zonaImpacto = 2;
							targetAutoAIM = hit_raycast[i].transform.position + new Vector3(0,0.5f,0) - Camera.main.transform.position;
						}
						Debug.DrawLine(pt2, hit_raycast[i].point, Color.yellow); // show example ray cast in scene view
					}
				}
			}
			// Movement and speed
			Vector3 targetDirection = thisTransform.TransformDirection(new Vector3(moveTouchPad.position.x, 0.0f, moveTouchPad.position.y));
			targetDirection.y = 0;
			targetDirection.Normalize ();	
			Vector2 absJoyPos = new Vector2(Mathf.Abs(moveTouchPad.position.x), Mathf.Abs(moveTouchPad.position.y));
			if(absJoyPos.y > absJoyPos.x)
	            //Si nos movemos hacia delante
	            if(moveTouchPad.position.y > 0)
					targetDirection *= forwardSpeed * absJoyPos.y;
				else
					targetDirection *= backwardSpeed * absJoyPos.y;
			else
				targetDirection *= sidestepSpeed * absJoyPos.x;
			
			//Si no nos movemos volvemos a la pos.inicial (salvo si se está disparando)
			if (targetDirection == Vector3.zero && armaActual && !disparando){
				if(!Globals.cambiandoArma && !armaActual.animation.IsPlaying("ataque") && !armaActual.animation.IsPlaying("disparo") && !armaActual.animation.IsPlaying("disparo1") && !armaActual.animation.IsPlaying("disparo2"))
					armaActual.animation.Play ("idle");
			}else if(armaActual && !disparando){	//Si nos movemos reproducimos la animacion de correr y aplicamos el efecto sinusoidal
				factor = 70f;
				oscilacion = 0.2f;
				if(!Globals.cambiandoArma && !armaActual.animation.IsPlaying("ataque") && !armaActual.animation.IsPlaying("disparo") && !armaActual.animation.IsPlaying("disparo1") && !armaActual.animation.IsPlaying("disparo2"))
					armaActual.animation.Play ("correr");
			}

			/**Animación cabeza*/
			float alturaCabeza = Camera.main.transform.localPosition.y + Mathf.Cos(angulo)/factor;
			Vector3 localCabeza=Camera.main.transform.localPosition;//Guardamos la posición inicial de la camara
			localCabeza.y = alturaCabeza;//actualizamos la altura
			Camera.main.transform.localPosition = localCabeza;//Ponemos la nueva posición de la camara
			angulo+=oscilacion;//Actualizamos el angulo
			if(angulo >= 360f)
				angulo = 0;
			/**MOVIMIENTO CAMARA*/
			//Rotar
			foreach(Touch touch in Input.touches) {
				if(touch.phase == TouchPhase.Began){
					if (touch.position.x > Screen.width-(Screen.width/4))// Si el toque está en la esquina inferior derecha de la pantalla...
						if(touch.position.y < Screen.height/4)
						modoDisparo = true;
				}else if(touch.phase == TouchPhase.Ended){
						modoDisparo = false;
				}
				//CAMARA
				if((touch.position.x > Screen.width/4 && touch.position.y > Screen.height/4) || (touch.position.x <= Screen.width/4 && touch.position.y > Screen.height/2) || (touch.position.x > Screen.width/4 && touch.position.y <= Screen.height/4)){
					if(Input.touchCount > 0 && touch.phase == TouchPhase.Moved){		
						Vector2 deltaPosition = touch.deltaPosition;
						destinoX = transform.localEulerAngles.x-deltaPosition.y;
						destinoY = transform.localEulerAngles.y+deltaPosition.x;
						Quaternion target = Quaternion.Euler(destinoX, destinoY, 0);
						transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
					} 
				}
				
			}
		
			//Movimiento vertical
			bool jumpThisFrame = false;
			
			/**DISPARO*/
			if (modoDisparo && character.isGrounded && !Globals.cambiandoArma){
				disparando = true;
				//Si hay algún level que cargar lo cargamos
				if(Globals.puerta != string.Empty){
					StartCoroutine(cargarNivel());
				}else{
					switch (Globals.armaEquipada){
						//Golpe con la mano
						case "Manos":
							armaActual.animation.Play("ataque");
							break;
						//Pistola 1
						case "Pistola1":
							if(Globals.ataqueACuerpo)
								armaActual.animation.Play("ataque");
							else if(!armaActual.animation.IsPlaying("ataque") && Time.time > nextFire){
								nextFire = Time.time + fireRate*2;
								armaActual.animation.Play("disparo");
								AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
								numBalas--;
								auxFogueo = Instantiate(fogueo, transform.position, transform.rotation) as GameObject;
								auxFogueo.transform.parent = armaActual.transform;
								auxFogueo.transform.localPosition = new Vector3(0, 0.7678334f, 0.9805429f);
								auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
								Destroy(auxFogueo, 0.03f);
								origen = Camera.main.transform.position;
								destino = targetAutoAIM != Vector3.zero ? targetAutoAIM : Camera.main.transform.TransformDirection(Vector3.forward);
								if (Physics.Raycast(origen, destino, out hit, 50f, layerMask)){
									print(hit.transform.name);
									//DisparoEnemigo
									if(hit.transform.tag == "Enemigo"){
										hit.transform.SendMessage("PlayerHitEnemy", zonaImpacto);
										auxParticulaSangre = Instantiate(sangre, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
									}else{
										auxBullet = Instantiate(bullet, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
										auxParticula = Instantiate(chispas, hit.point, chispas.transform.rotation) as GameObject;
										Destroy(auxBullet, 10f);
									}
								}
							}
							break;
						//Pistola 2
						case "Pistola2":
							if(Globals.ataqueACuerpo)
								armaActual.animation.Play("ataque");
							else if(!armaActual.animation.IsPlaying("ataque") && Time.time > nextFire){
								nextFire = Time.time + fireRate;
								turno = turno != 1 ? 1 : 2;
								armaActual.animation.Play("disparo"+turno);
								AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
								numBalas--;
								auxFogueo = Instantiate(fogueo, transform.position, transform.rotation) as GameObject;
								auxFogueo.transform.parent = armaActual.transform;
								auxFogueo.transform.localPosition = turno != 1 ? new Vector3(-0.3108508f, 0.752955f, 0.9878309f) : new Vector3(0.3108508f, 0.752955f, 0.9878309f);
								auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
								Destroy(auxFogueo, 0.03f);
								origen = Camera.main.transform.position;
								destino = Camera.main.transform.TransformDirection(Vector3.forward);
								if (Physics.Raycast(origen, destino, out hit, 50f, layerMask)){
									print(hit.transform.name);
									//DisparoEnemigo
									if(hit.transform.tag == "Enemigo"){
										hit.transform.SendMessage("PlayerHitEnemy", zonaImpacto);
										auxParticulaSangre = Instantiate(sangre, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
									}else{
										auxBullet = Instantiate(bullet, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
										auxParticula = Instantiate(chispas, hit.point, chispas.transform.rotation) as GameObject;
										Destroy(auxBullet, 10f);
									}
								}
							}
							break;
						//Hacha
						case "Hacha":
							armaActual.animation.Play("ataque");
							break;
						//Llave
						case "Llave":
							armaActual.animation.Play("ataque");
							break;
						//Pala
						case "Pala":
							armaActual.animation.Play("ataque");
							break;
						//Espada1
						case "Espada1":
							armaActual.animation.Play("ataque");
							break;
						//Espada2
						case "Espada2":
							armaActual.animation.Play("ataque");
							break;
						//Escopeta
						case "Escopeta":
							if(Globals.ataqueACuerpo)
								armaActual.animation.Play("ataque");
							else if(!armaActual.animation.IsPlaying("ataque") && Time.time > nextFire){
								nextFire = Time.time + fireRate*3;
								armaActual.animation.Play("disparo");
								AudioSource.PlayClipAtPoint(shot, Camera.main.transform.position);
								numBalas--;
								auxFogueo = Instantiate(fogueo, transform.position, transform.rotation) as GameObject;
								auxFogueo.transform.parent = armaActual.transform;
								auxFogueo.transform.localPosition = new Vector3(0, 0.7678334f, 0.9805429f);
								auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
								Destroy(auxFogueo, 0.03f);
								origen = Camera.main.transform.position;
								destino = targetAutoAIM != Vector3.zero ? targetAutoAIM : Camera.main.transform.TransformDirection(Vector3.forward);
								if (Physics.Raycast(origen, destino, out hit, 50f, layerMask)){
									print(hit.transform.name);
									//DisparoEnemigo
									if(hit.transform.tag == "Enemigo"){
										hit.transform.SendMessage("PlayerHitEnemy", zonaImpacto);
										auxParticulaSangre = Instantiate(sangre, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
									}else{
										auxBullet = Instantiate(bullet, hit.point + hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up,  hit.normal)) as GameObject;
										auxParticula = Instantiate(chispas, hit.point, chispas.transform.rotation) as GameObject;
										Destroy(auxBullet, 10f);
									}
								}
							}
							break;
					}
				}
				//Si ya no quedan balas cambiamos de arma
				if(numBalas == 0 && Globals.armaEquipada != "Manos" && !Globals.cambiandoArma)
					StartCoroutine(cambiarArma());
			}else
				disparando=false;

			//Lógica de Salto
			if (jumpThisFrame){
				velocity = character.velocity;
				velocity.y = jumpSpeed;
			}else{
				velocity.y += Physics.gravity.y * Time.deltaTime; // in air, currently we can't jump with multiple fingers at a time, but since this is called every frame it means that we can in midair multiply jump by doing multiple jump gestures.
				targetDirection.x *= inAirMultiplier;
				targetDirection.z *= inAirMultiplier;
			}

			// Combine calculated velocity with gravity
			targetDirection += velocity;
			targetDirection += Physics.gravity;
			targetDirection *= Time.deltaTime; // Scale by delta time to make it frame rate independent.
			character.Move(targetDirection);
			// Reset the vertical force if the character is grounded
			if (character.isGrounded)
				velocity = Vector3.zero;
		}
	}

	/**5. Corrutinas*/
	public virtual IEnumerator  cambiarArma (){
		Globals.cambiandoArma = true;
		float newCenter = 0.2f;
		Vector3 controllerCenter = character.center;
		controllerCenter.z = newCenter;
		character.center = controllerCenter;
		
		(GameObject.Find ("Info").GetComponent(typeof(InfoMisiones)) as InfoMisiones).pintarFrase (null, 7, false);
		//Ponemos la animación de bajar
		(GameObject.Find ("Arma").GetComponentInChildren(typeof(Animation)) as Animation).Play("bajar");
		yield return new WaitForSeconds(0.4f);
		//Destruimos el arma actual
		Destroy((GameObject.Find ("Arma").GetComponentInChildren(typeof(Animation)) as Animation).gameObject);
		//Cargamos el arma por defecto
		nuevaArma = Resources.Load(armaPorDefecto) as GameObject;
		//Lo instanciamos
		nuevaArma = Instantiate(nuevaArma, nuevaArma.transform.position, nuevaArma.transform.rotation) as GameObject;
		//Le hacemos hijo de Arma
		nuevaArma.transform.parent = GameObject.Find("Arma").transform;
		//Ajustamos posición
		nuevaArma.transform.localPosition = new Vector3(0, 0.1086595f, -0.14f);
		nuevaArma.transform.localEulerAngles = new Vector3 (0, 0, 0);
		nuevaArma.transform.localScale = new Vector3(1,1,1);
		//Ajustamos velocidad del arma
		ajustarVelocidadAnimacionesArma(nuevaArma);
		//Asignamos arma actual
		armaActual = nuevaArma;
		//Ponemos la animación de subir
		(GameObject.Find ("Arma").GetComponentInChildren(typeof(Animation)) as Animation).Play("subir");
		yield return new WaitForSeconds(1);
		(GameObject.Find ("Arma").GetComponentInChildren(typeof(Animation)) as Animation).Play("idle");
		//Ahora que cambiamos de arma podemos volver a disparar
		Globals.armaEquipada = armaPorDefecto;
		Globals.cambiandoArma = false;

	}

	public virtual IEnumerator  cargarNivel (){
		
		Globals.destinoPuerta = Globals.puerta;
		Globals.playerControlable = false;
		modoDisparo = false;
		posPlayer = GameObject.Find("Player").transform;
		print("DegradadoANegroooooooooooooo");
		
		(GameObject.Find ("LeftJoystick").GetComponent(typeof(GUITexture)) as GUITexture).enabled = false;
		(GameObject.Find ("RightJoystick").GetComponent(typeof(GUITexture)) as GUITexture).enabled = false;
		//Cargamos la animacion de fundido en negro y esperamos 2 segundos
		GameObject.Find ("PlanoNegro").animation.Play("FadeOut");
		yield return new WaitForSeconds(2);
		//Cuando termine la animacion borramos el nivel actual y cargamos el siguiente
		DontDestroyOnLoad(GameObject.Find ("First Person Controls"));
		DontDestroyOnLoad(GameObject.Find ("Dual Joysticks"));
		DontDestroyOnLoad(GameObject.Find ("FIN"));
		GameObject.Find ("Player").transform.localPosition = Vector3.zero;
		GameObject.Find ("Player").transform.localEulerAngles = Vector3.zero;
		Globals.escenaCargada = "EscenaTransicion";
		Application.LoadLevel("EscenaTransicion");
		
	}
}
