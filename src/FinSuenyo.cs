//FINAL DEL MINIJUEGO
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Runs a scripted dream ending as a chain of Invoke-delayed steps. setAssassin starts the chain
/// once. hereWeGo leads to endAnimationHb, isInPosition and showAssassin. The wound steps run
/// through returnToPlayable, revertHb, trasEvento and end, and end calls cinematicaSangrante to run
/// the wound steps again. Invoke finds methods by their string name, so renaming any of these
/// methods breaks the chain without a compile error.
/// </summary>
public class FinSuenyo : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // cargados los 10 ficheros para la lista totalMusic para que vaya cargando y no tengamos que hacerlo en el juego.
       totalMusic = GameObject.Find("TotalMusic").GetComponent<AudioGestion>().totalMusic;
       // returnToPlayable converts the "latido" entry of this table to an int to stop that effect.
       totalEfects = GameObject.Find("TotalMusic").GetComponent<AudioGestion>().totalEfects;
       // evento starts as the EvManager on "Number1" and is replaced by the one on "Number2" when
       // end runs.
       evento = GameObject.Find("Number1").GetComponent<EvManager>();

      // The camera is stored globally; later steps change its background colour and its
      // FocusParams blur.
      Globals.camara = GameObject.Find("Main Camera").GetComponent<Camera>();
      Screen.lockCursor = true;
      // Player is found while active. Later steps deactivate and reactivate this same reference,
      // which Find could not locate while the player is inactive.
      Player = GameObject.Find("First Person Controls");
        Enemigo = GameObject.Find("pruebaSuenyoEnemy");
      lanza = GameObject.Find("Lanza").animation;
      lanza.CrossFade("stop");
      lerpSangre = GameObject.Find("RedFocus").GetComponent<HW_LerpParameters_Linear_C>();
      // The lerp timer starts from the current time with a duration of 0.5. assassinAttack later
      // sets the duration to 7 and resets it.
      lerpSangre.wait = Time.time;
      lerpSangre.time = 0.5f;

      textura = GameObject.Find("Sangre").guiTexture;
      // The blood overlay stays hidden until assassinAttack enables it.
      textura.enabled = false;

      enemyHealth = 0.0f;
      enemyWounded = false;

      animacionCorriendo = GameObject.Find("personajeNoche").animation;
      animacionParada = GameObject.Find("lastimarseParado").animation;
      animacionParadaSangre = GameObject.Find("lastimarseParado_SANGRE").animation;

      //Enemigo IA
      enemyAI = GameObject.Find("TemporaryIAEnemy").GetComponent<EnemyAI>();

    }
	
	// Update is called once per frame
	void Update ()
    {

        // pausa
        if (Input.GetKeyDown(KeyCode.P))
        {
            // When no GameMenu object exists, only the pause flag is set.
            Globals.pausado = true;

            if (GameObject.Find("GameMenu") != null)
                GameObject.Find("GameMenu").GetComponent<GameMenu>().show();
        }

        if (enemyWounded)
        {
          // Frame time accumulates here. At a steady 60 fps the 0.9 s threshold is passed on about
          // the 55th frame (55/60 ≈ 0.917).
          counter += Time.deltaTime;

          if (counter > 0.9f)
          {
            assassinAttack();
            returnToPlayable();
          }
        }


	}

    public void setAssassin()
    {
    
      // isAnimationOver is never cleared in this class, so repeated setAssassin calls start the
      // sequence only once.
      if (!isAnimationOver)
      {
        hereWeGo();
        isAnimationOver = true;
      }
  
    }

    void hereWeGo()
    {

        helicheController("sleep");
  
        // Player movement stays disabled until end re-enables the controller.
        CharacterController ch = (CharacterController)(Player.GetComponent("CharacterController"));
        ch.enabled = false;

        // From this call, endAnimationHb runs at 1 s, isInPosition at 3 s and showAssassin at 7.2
        // s.
        Invoke("endAnimationHb", 1f);

        // The audio settings are strings. Only the exact value "1" turns music or effects on.
        if (Globals.musicActivated == "1")
            GameObject.Find("TotalMusic").GetComponent<AudioGestion>().play(totalMusic["earthquake"], 1, 0, 1);
        
        if (Globals.efectsActivated == "1")
            GameObject.Find("TotalMusic").GetComponent<AudioGestion>().playFx("latido", 0.8f, 0, 2); 

    }

    void endAnimationHb()
    {
      Globals.camara.backgroundColor = new Color(0, 0, 0);


    animacionCorriendo.Play();

    Invoke("isInPosition", 2f);  
  }

  void end()
  {
    Debug.Log("end");

    Player.transform.position = new Vector3(Player.transform.position.x, 1f, Player.transform.position.z);

    CharacterController ch = (CharacterController)(Player.GetComponent("CharacterController"));
    ch.enabled = true;
    helicheController("dream");

    Enemigo.SetActiveRecursively(false);

    GameObject enemySmoke = GameObject.Find("Humo");
    enemySmoke.SetActiveRecursively(false);
    
    evento = GameObject.Find("Number2").GetComponent<EvManager>();
    Invoke("cinematicaSangrante", 2.99f);

    Invoke("deleteChars", 300f); // para el pasado/futuro con 1 personaje. Con este tiempo elevado nunca llega
    }

    void endContinue()
    {
        Player.SetActiveRecursively(true);

        Application.LoadLevel("0");
    }

    void assassinAttack()
    {
      lerpSangre.time = 7f;
      lerpSangre.Reset();

      FocusParams fc = Globals.camara.GetComponent<FocusParams>();
      // The blur iteration count is multiplied on every call, so repeated attacks compound it: 2
      // becomes 6, then 18.
      fc.blurIteration *= 3;

      textura.enabled = true;

    }

    void returnToPlayable()
    {
        hideWoundsPlayer();
  
        animacionParadaSangre.Play();
    
        Invoke("revertHb", 0.5f);
    
        if (Globals.efectsActivated == "1")
        {
            // Stops the heartbeat effect that hereWeGo started, then plays the wounded sounds.
            GameObject.Find("TotalMusic").GetComponent<AudioGestion>().stop(Convert.ToInt32(GameObject.Find("TotalMusic").GetComponent<AudioGestion>().totalEfects["latido"]));

            GameObject.Find("TotalMusic").GetComponent<AudioGestion>().playFx("herido", 1f, 0, 1);

            // Integer Random.Range excludes its upper bound, so it returns 0 or 1, and each
            // breathing sound has about an even chance.
            if (UnityEngine.Random.Range(0, 2) == 1)
                GameObject.Find("TotalMusic").GetComponent<AudioGestion>().playFx("respiracion1", 1f, 0, 3);
            else
                GameObject.Find("TotalMusic").GetComponent<AudioGestion>().playFx("respiracion2", 1f, 0, 3);
        }
        
    }

    void cinematicaSangrante()
    {
        assassinAttack();
        returnToPlayable();
    }

    void deleteChars()
    {
    }

    void trasEvento()
    {
        // From returnToPlayable, end is reached after 0.5 + 0.5 + 1.499 ≈ 2.5 s.
        Invoke("end", 1.499f);
    }

    void endAnimationWounded()
    {
        returnCameraWounded();
    }

    void isInPosition()
    {
        Vector3 target = new Vector3(Player.transform.position.x, 3.4f, Player.transform.position.z);
        // Vector3.Lerp clamps t to [0, 1], so t = 3 moves the player straight to the target. Only
        // the height changes, to 3.4.
        Player.transform.position = Vector3.Lerp(Player.transform.position, target, 3f);

        Invoke("showAssassin", 4.2f);
    }

    void showAssassin()
    {

        lanza.CrossFade("atacar");

        Vector3 target = new Vector3(-43F, -1.96F, -165F);
        Player.transform.position = Vector3.Lerp(Player.transform.position, target, 3f);


        Enemigo.SetActiveRecursively(true);
        // This assignment replaces the position set just above, so the player ends at (-40.5, 0,
        // 272.5).
        Player.transform.position = new Vector3(-40.5F, 0f, 272.5F);
        enemyAI.cuchillero = 1;
        
    }

    void returnCameraWounded()
    {
        Globals.camara.backgroundColor = new Color(0, 0, 0);
    }

    void revertHb(){
        animacionCorriendo.CrossFade("idle");

        Debug.Log("Primera parte acabada");
        Invoke("trasEvento", 0.5f);
    }

    void endEvent()
    {
        Invoke("trasEvento", 0.5f);
    }

    void hideWoundsPlayer()
    {
        /* eliminar heridas del jugador segun su vida */
        if (Globals.enemyHealth < 160)
        {
            // The branch depends on Globals.enemyHealth, not on this class's enemyHealth field.
            // Below 160, wounds and mist are reset and the current level reloads. Otherwise
            // endContinue loads level "0" after 1.5 s.
            Globals.wounds = 0;
            Player.SetActiveRecursively(false);
            Globals.mistNoise = 363;
  
            if (Globals.efectsActivated == "1")
                GameObject.Find("TotalMusic").GetComponent<AudioGestion>().playFx("overkill", 1f, 2f, 3);
            
            GameObject imageFx = GameObject.Find("Image FX (Relative)");
            // The mist changes are applied only when an "Image FX (Relative)" object exists.
            if (imageFx != null)
            {
                ApplyMistScript mistExtras = imageFx.GetComponent<ApplyMistScript>();
                mistExtras.mistNoiseMe = -1;
                mistExtras.turnItOff = true;
            }
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Invoke("endContinue", 1.5f);
        }
    }

    public void helicheController(string locura2)
    {
      Transform helix1 = GameObject.Find("HeliceInformatica1").transform;
      Transform helix2 = GameObject.Find("HeliceInformatica2").transform;

      // Any value other than "sleep", such as the "dream" passed by end, takes the looping branch.
      if(locura2 == "sleep")
      {
        helix1.animation.Play("helicesStoping1");
        helix2.animation.Play("helicesStoping2");
      }else{
        // The wrap mode is set to Loop before the cross-fade, so the spinning clips keep repeating
        // instead of stopping after one pass.
        helix1.animation.wrapMode = WrapMode.Loop;
        helix1.animation.CrossFade("helicesInformatica1");
        helix2.animation.wrapMode = WrapMode.Loop;
        helix2.animation.CrossFade("helicesInformatica2");
      }
   
    }

    private EnemyAI enemyAI;

    private GameObject Player;

    private GameObject Enemigo;
    private Animation lanza;
    private Animation animacionCorriendo;
    private Animation animacionParada;
    private Animation animacionParadaSangre;
    private HW_LerpParameters_Linear_C lerpSangre;
    private GUITexture textura;
    private float enemyHealth;
    private bool enemyWounded;
    private bool isAnimationOver;
    private float counter = 0.0f;
    
    
    // Dictionary music & efects
    Hashtable totalMusic;
    Hashtable totalEfects;
    
    EvManager evento;
}
