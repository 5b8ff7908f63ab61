using System.Collections;
using UnityEngine;

/// <summary>
/// Drives a touch-controlled first-person player: each Update reads the left stick for movement,
/// right-side touch drags for looking, and a fire button or Space for the equipped weapon's attack,
/// while FixedUpdate bobs the camera inside fixed height limits. A fire press is dispatched on the
/// weapon name in Globals.armaEquipada, either to a timed melee coroutine or to an inline raycast
/// shot that spawns blood, decals, sparks and a muzzle flash. Auto-aim runs only on the frame after
/// a fire press (Globals.autoApunte) and leaves a target direction and hit zone for the next shot.
/// Empty ammo starts a coroutine that swaps in the armaPorDefecto prefab. A pending open door turns
/// the fire press into a fade-out and a load of the transition scene. Much state is shared through
/// Globals, and Start must run before Update because it caches the transform, the controller and
/// the current weapon.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class FirstPersonControl : MonoBehaviour
{
    /// <summary>
    /// Left on-screen stick; its position (each axis roughly -1..1) is the movement input read
    /// every Update.
    /// </summary>
    public Joystick moveTouchPad;
    /// <summary>
    /// Optional right stick; it is only disabled at game end, because looking is done from raw
    /// touches in Update.
    /// </summary>
    public Joystick rotateTouchPad;
    public Transform cameraPivot;
    /// <summary>
    /// The three speed fields below are replaced by 16 in Start, so inspector values for them have
    /// no effect at runtime.
    /// </summary>
    public float forwardSpeed;
    public float backwardSpeed;
    public float sidestepSpeed;
    public float jumpSpeed;
    /// <summary>
    /// Scales the horizontal movement on every frame where no jump starts, after the stick speed is
    /// applied.
    /// </summary>
    public float inAirMultiplier;
    public Vector2 rotationSpeed;
    public float tiltPositiveYAxis;
    public float tiltNegativeYAxis;
    public float tiltXAxisMinimum;
    /// <summary>
    /// Cached in Start; Update reads it to turn the stick input into world space.
    /// </summary>
    private Transform thisTransform;
    private CharacterController character;
    private Vector3 cameraVelocity;
    /// <summary>
    /// Vertical velocity carried between frames: gravity accumulates into it until the controller
    /// reports grounded, then it resets to zero.
    /// </summary>
    private Vector3 velocity;
    public bool canJump;
    private Vector3 origen;
    private Vector3 destino;
    /// <summary>
    /// Shared by the gun branches and AtacarCuerpoACuerpo; the melee second hit reuses whatever the
    /// first raycast left here.
    /// </summary>
    private RaycastHit hit;
    private GameObject auxArma;
    private GameObject auxBullet;
    private GameObject auxParticula;
    private GameObject auxFogueo;
    private GameObject auxParticulaSangre;
    /// <summary>
    /// Last frame's horizontal movement; LanzarPisada checks it after its delay to decide whether a
    /// footstep still sounds.
    /// </summary>
    private Vector3 movementSinGravedad;
    public GameObject sangre;
    public GameObject bullet;
    public GameObject chispas;
    public GameObject fogueo;
    /// <summary>
    /// Base cooldown in seconds; Pistola1 waits twice this, Pistola2 once and Escopeta four times
    /// between shots.
    /// </summary>
    public float fireRate;
    /// <summary>
    /// Time.time before which the next gun shot is refused.
    /// </summary>
    private float nextFire;
    /// <summary>
    /// Raycast mask; the 256 set in the constructor is replaced in Start by a mask that excludes
    /// layers 2 and 8.
    /// </summary>
    private int layerMask;
    public GameObject arma;
    /// <summary>
    /// Alternates between 1 and 2 for Pistola2 so shots take turns between the "disparo1" and
    /// "disparo2" clips and the two flash offsets.
    /// </summary>
    public int turno;
    public AudioClip shot;
    public float speed;
    public GameObject armaActual;
    /// <summary>
    /// Gun shots subtract one each; when it reaches exactly 0 with anything but bare hands
    /// equipped, Update starts cambiarArma.
    /// </summary>
    public int numBalas;
    private float posInicialCamara;
    /// <summary>
    /// Phase of the head bob in FixedUpdate; it grows by oscilacion each step and goes back to 0
    /// once it reaches 360.
    /// </summary>
    private float angulo;
    /// <summary>
    /// Phase step per FixedUpdate: 0.07 while standing and 0.2 while moving.
    /// </summary>
    public float oscilacion;
    /// <summary>
    /// Divisor of the bob amplitude: 350 while standing and 70 while moving, so the moving bob is
    /// five times larger.
    /// </summary>
    public float factor;
    /// <summary>
    /// Multiplies the controller radius to give the auto-aim sweep radius.
    /// </summary>
    public float rangoAutoAIM;
    /// <summary>
    /// Direction from the camera to the chosen aim point on an enemy; Vector3.zero means no target,
    /// and shots then go along the camera forward.
    /// </summary>
    private Vector3 targetAutoAIM;
    /// <summary>
    /// True on frames where the fire branch runs; while set, Update leaves the weapon's idle or run
    /// animation alone so the attack clip is not cut off.
    /// </summary>
    public bool disparando;
    /// <summary>
    /// Fire request for this frame, set by Space or by a touch that begins in the bottom-right
    /// quarter of the screen, and cleared when a touch ends.
    /// </summary>
    public bool modoDisparo;
    /// <summary>
    /// Target pitch and yaw in degrees computed from the last touch drag.
    /// </summary>
    public float destinoX;
    public float destinoY;
    public Vector3 destinoRot;
    /// <summary>
    /// Look slerp rate; the rotation moves Time.deltaTime * smooth of the remaining way each frame,
    /// so 2 at 60 fps covers about 3% per frame.
    /// </summary>
    public float smooth;
    public GameObject PlanoNegro;
    /// <summary>
    /// Multiplied into Globals.damageToEnemy once in Awake.
    /// </summary>
    public int damage;
    /// <summary>
    /// Enemy band chosen by auto-aim: 0 for the highest, 1 for the middle, 2 for the lowest; zone 0
    /// shots increase Globals.numDisparosCabeza.
    /// </summary>
    private int zonaImpacto;
    /// <summary>
    /// True when a ModoTorreta component is on this object; gravity and CharacterController.Move
    /// are then skipped, so the player stays in place.
    /// </summary>
    private bool modoTorreta;
    /// <summary>
    /// Set by the first melee strike when it lands, so the optional second strike only hits if the
    /// first did.
    /// </summary>
    private bool enemigoGolpeado;
    /// <summary>
    /// Keeps a single LanzarPisada coroutine alive at a time.
    /// </summary>
    private bool lanzandoPisada;
    /// <summary>
    /// Interactuable object within 2 units found by the last auto-aim sweep; while it is set, a
    /// fire press sends EjecutaInteraccion to it instead of attacking.
    /// </summary>
    private GameObject objInteract;
    /// <summary>
    /// Resources prefab name loaded by cambiarArma, and the value written to Globals.armaEquipada
    /// after the swap.
    /// </summary>
    public string armaPorDefecto;
    public string armaEquipada;
    private GameObject nuevaArma;
    public Transform posPlayer;
    /// <summary>
    /// True while the bare hands are lowered by BajarManos during movement.
    /// </summary>
    private bool manosBajadas;
    /// <summary>
    /// Field defaults; Start later overrides the speeds, layerMask and factor, and copies
    /// armaEquipada into Globals.
    /// </summary>
    public FirstPersonControl()
    {
        this.forwardSpeed = 4;
        this.backwardSpeed = 1;
        this.sidestepSpeed = 1;
        this.jumpSpeed = 8;
        this.inAirMultiplier = 0.25f;
        this.rotationSpeed = new Vector2(50, 25);
        this.tiltPositiveYAxis = 0.6f;
        this.tiltNegativeYAxis = 0.4f;
        this.tiltXAxisMinimum = 0.1f;
        this.canJump = true;
        this.layerMask = 256;
        this.turno = 2;
        this.speed = 0.1f;
        this.targetAutoAIM = Vector3.zero;
        this.smooth = 2.0f;
        this.damage = 1;
        this.armaEquipada = "Escopeta";
    }
    public virtual void Awake()
    {
        // Runs once per instance, so every Awake multiplies the global damage again; checked makes
        // an int overflow throw instead of wrapping.
        Globals.damageToEnemy = checked(Globals.damageToEnemy * this.damage);
        Globals.finPartida = false;
    }
    public virtual void Start()
    {
        // On Android and iOS the "Point light" child of Main Camera is destroyed, if present.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            if (GameObject.Find("Main Camera").transform.Find("Point light"))
                Destroy(GameObject.Find("Main Camera").transform.Find("Point light").gameObject);
        this.forwardSpeed = 16;
        this.backwardSpeed = 16;
        this.sidestepSpeed = 16;
        // Missions above 9 force Globals.pnjFemenino off, so cambiarArma then loads prefabs
        // without the "BrazosMujer/" prefix.
        if (Globals.mision > 9)
            Globals.pnjFemenino = false;
        Globals.desfaseZombie = -2.5f;
        Globals.jugadorMuerto = false;
        if (GameObject.Find("PauseButton"))
            GameObject.Find("PauseButton").layer = LayerMask.NameToLayer("HUD");
        Globals.armaEquipada = this.armaEquipada;
        // 0x4 is bit 2 and 256 is bit 8; OR-ing them and inverting gives a mask in which every
        // raycast here hits all layers except 2 and 8.
        int a = 0x4;
        int b = 256;
        this.layerMask = a | b;
        this.layerMask = ~this.layerMask;
        // The first Animation under "Arma" is taken as the equipped weapon, so exactly one weapon
        // model is expected under that object at start.
        this.posInicialCamara = Camera.main.transform.localPosition.y;
        this.armaActual = ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).gameObject;
        this.ajustarVelocidadAnimacionesArma(this.armaActual);
        this.armaActual.animation.Play("idle");
        this.thisTransform = (Transform)this.GetComponent(typeof(Transform));
        this.character = (CharacterController)this.GetComponent(typeof(CharacterController));
        // If no "PlayerSpawn" object exists, the player keeps its scene position.
        GameObject g = GameObject.Find("PlayerSpawn");
        if (g)
            this.thisTransform.position = g.transform.position;
        if (this.GetComponent("ModoTorreta"))
            this.modoTorreta = true;
        this.factor = 350;
    }
    /// <summary>
    /// Sets playback speeds on the weapon's clips; "idle", "correr", "ataque", "bajar" and "subir"
    /// must exist on every weapon passed in, while "disparo" is optional and only set when present.
    /// </summary>
    public virtual void ajustarVelocidadAnimacionesArma(GameObject armaActual)
    {
        armaActual.animation["idle"].speed = 0.6f;
        armaActual.animation["correr"].speed = 1.4f;
        armaActual.animation["ataque"].speed = 1.2f;
        armaActual.animation["bajar"].speed = 0.4f;
        armaActual.animation["subir"].speed = 0.5f;
        if (armaActual.animation["disparo"])
            armaActual.animation["disparo"].speed = 1.2f;
    }
    /// <summary>
    /// Disables both pads and this component, which stops Update and FixedUpdate, so movement,
    /// firing and head bob all halt.
    /// </summary>
    public virtual void OnEndGame()
    {
        this.moveTouchPad.Disable();
        if (this.rotateTouchPad)
            this.rotateTouchPad.Disable();
        this.enabled = false;
    }
    /// <summary>
    /// Melee swing: t is the wind-up in seconds before the hit test, and segundoAtaque adds a
    /// follow-up blow 0.5 s later that reuses the first raycast's hit. The whole call does nothing
    /// while "ataque" is already playing, so holding fire does not stack swings.
    /// </summary>
    public virtual IEnumerator AtacarCuerpoACuerpo(float t, bool segundoAtaque)
    {
        if (!this.armaActual.animation.IsPlaying("ataque"))
        {
            GameObject.Find("GolpeAlAire").audio.Play();
            // From rest or from the lowered-hands pose, the weapon is raised first and the attack
            // blended over it; otherwise the attack cross-fades from the current clip.
            if (!this.armaActual.animation.isPlaying || this.armaActual.animation.IsPlaying("bajar"))
            {
                this.armaActual.animation.Play("subir");
                this.armaActual.animation.Blend("ataque");
            }
            else
                this.armaActual.animation.CrossFade("ataque");
            this.armaActual.animation.CrossFadeQueued("idle");
            // Wind-up; the hit is tested only after it, and not at all if control was taken away
            // during the wait.
            yield return new WaitForSeconds(t);
            if (Globals.playerControlable)
            {
                this.enemigoGolpeado = false;
                this.origen = Camera.main.transform.position;
                this.destino = Camera.main.transform.TransformDirection(Vector3.forward);
                // Melee reach is a 2-unit ray through the screen centre using the Start mask.
                Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0));
                if (Physics.Raycast(ray, out this.hit, 2, this.layerMask) && this.hit.transform.tag == "Enemigo")
                {
                    Debug.LogWarning("Gancho!!");
                    GameObject.Find("Golpes").transform.Find(Random.Range(0, 3).ToString()).audio.Play();
                    // With LeftControl held, the enemy receives PlayerKillEnemy instead of a
                    // 1-point PlayerHitEnemy.
                    if (!Input.GetKey(KeyCode.LeftControl))
                        this.hit.transform.SendMessage("PlayerHitEnemy", 1, SendMessageOptions.DontRequireReceiver);
                    else
                        (this.hit.transform).SendMessage("PlayerKillEnemy", SendMessageOptions.DontRequireReceiver);
                    // Every Enemigo-tagged object hit here must carry a ZombieStatus component; a
                    // living enemy not named "GORDA" gets a 2-unit impulse backwards along its own
                    // facing.
                    if (((ZombieStatus)this.hit.transform.gameObject.GetComponent("ZombieStatus")).health > 0 && this.hit.transform.name != "GORDA")
                        this.hit.transform.rigidbody.AddForce(this.hit.transform.TransformDirection(Vector3.back) * 2, ForceMode.Impulse);
                    Debug.Log("____EMPUJE____");
                    if (Globals.sangreActivada != 0)
                    {
                        // Blood spawns 0.5 units out along the surface normal and is turned to
                        // face along it.
                        this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.hit.point + this.hit.normal * 0.5f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                        Destroy(this.auxParticulaSangre, 2);
                    }
                    this.enemigoGolpeado = true;
                }
            }
            // Second blow: it waits 0.5 s and repeats the hit on the same hit.transform only if
            // the first blow connected; the swing sound plays either way.
            if (segundoAtaque)
            {
                yield return new WaitForSeconds(0.5f);
                if (this.enemigoGolpeado)
                {
                    GameObject.Find("Golpes").transform.Find(Random.Range(0, 3).ToString()).audio.Play();
                    if (!Input.GetKey(KeyCode.LeftControl))
                        this.hit.transform.SendMessage("PlayerHitEnemy", 1, SendMessageOptions.DontRequireReceiver);
                    else
                        (this.hit.transform).SendMessage("PlayerKillEnemy", SendMessageOptions.DontRequireReceiver);
                    if (Globals.sangreActivada != 0)
                    {
                        this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.hit.point + this.hit.normal * 0.5f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                        Destroy(this.auxParticulaSangre, 2);
                    }
                }
                GameObject.Find("GolpeAlAire").audio.Play();
            }
        }
    }
    /// <summary>
    /// Keyboard shortcuts checked every frame: holding T runs the game at five times speed until
    /// release, and N sends StageClear to the "FIN" object.
    /// </summary>
    public virtual void Trucos()
    {
        if (Input.GetKeyDown(KeyCode.T))
            Time.timeScale = 5;
        if (Input.GetKeyUp(KeyCode.T))
            Time.timeScale = 1;
        if (Input.GetKeyDown(KeyCode.N))
        {
            Debug.LogWarning("MENSAJE DE SIGUIENTE NIVEL");
            GameObject.Find("FIN").SendMessage("StageClear");
        }
    }
    /// <summary>
    /// Plays one of the four footstep children "0".."3" of "Pasos" after 0.5 s, and only if the
    /// player is still moving then; the flag blocks a second coroutine until this one ends, which
    /// gives one step every half second.
    /// </summary>
    public virtual IEnumerator LanzarPisada()
    {
        this.lanzandoPisada = true;
        yield return new WaitForSeconds(0.5f);
        if (this.movementSinGravedad != Vector3.zero)
            GameObject.Find("Pasos").transform.FindChild(Random.Range(0, 4).ToString()).audio.Play();
        this.lanzandoPisada = false;
    }
    public virtual void Update()
    {
        this.Trucos();
        // Everything below, including movement and gravity, is skipped while
        // Globals.playerControlable is false.
        if (Globals.playerControlable)
        {
            // The auto-aim sweep runs only when Globals.autoApunte is set; the fire branch sets
            // it, so the aim used by a shot comes from the sweep on an earlier frame.
            if (Globals.autoApunte != 0)
            {
                RaycastHit[] aimTargets = null;
                CharacterController character = (CharacterController)this.GetComponent(typeof(CharacterController));
                Vector3 p0 = GameObject.Find("Main Camera").transform.position;
                Vector3 p1 = GameObject.Find("Main Camera").transform.position;
                // Both capsule ends are the camera position, so this is a sphere of radius
                // controller radius * rangoAutoAIM swept 50 units along the camera forward.
                aimTargets = Physics.CapsuleCastAll(p0, p1, character.radius * this.rangoAutoAIM, GameObject.Find("Main Camera").transform.forward, 50);
                this.objInteract = null;
                this.targetAutoAIM = Vector3.zero;
                int i = 0;
                // Every hit is visited and the last matching one wins; with no enemy hit
                // targetAutoAIM stays zero.
                for (int len = aimTargets.Length; i < len; i++)
                {
                    if (aimTargets[i].transform.tag == "Interactuable" && !(Vector3.Distance(aimTargets[i].transform.position, this.transform.position) >= 2))
                        this.objInteract = aimTargets[i].transform.gameObject;
                    if (aimTargets[i].transform.tag == "Enemigo")
                    {
                        // Height of the hit point above the enemy's pivot decides the band: 2 or
                        // more gives zone 0 and aims 2.25 up, 1 to 2 gives zone 1 and aims 1.25
                        // up, below 1 gives zone 2 and aims 0.25 up. For example, a hit 1.5 above
                        // the pivot gives zone 1.
                        float distance = aimTargets[i].point.y - (aimTargets[i].transform).position.y;
                        if (!(distance < 2))
                        {
                            this.zonaImpacto = 0;
                            this.targetAutoAIM = (aimTargets[i].transform).position + new Vector3(0, 2.25f, 0) - Camera.main.transform.position;
                        }
                        else
                        if (!(distance >= 2) && !(distance < 1))
                        {
                            this.zonaImpacto = 1;
                            this.targetAutoAIM = (aimTargets[i].transform).position + new Vector3(0, 1.25f, 0) - Camera.main.transform.position;
                        }
                        else
                        {
                            this.zonaImpacto = 2;
                            this.targetAutoAIM = (aimTargets[i].transform).position + new Vector3(0, 0.25f, 0) - Camera.main.transform.position;
                        }
                        Debug.DrawLine(p1, aimTargets[i].point, Color.yellow);
                    }
                }
                Globals.autoApunte = 0;
            }
            // The stick is rotated into world space by the player's facing, flattened and
            // normalised, then scaled by the dominant stick axis below.
            Vector3 movement = this.thisTransform.TransformDirection(new Vector3(this.moveTouchPad.position.x, 0, this.moveTouchPad.position.y));
            movement.y = 0;
            movement.Normalize();
            Vector2 absJoyPos = new Vector2(Mathf.Abs(this.moveTouchPad.position.x), Mathf.Abs(this.moveTouchPad.position.y));
            // Only the larger axis sets the speed: a stick at (0.3, 0.8) moves at forwardSpeed *
            // 0.8 = 12.8 with Start's 16, before inAirMultiplier.
            if (absJoyPos.y > absJoyPos.x)
            {
                if (this.moveTouchPad.position.y > 0)
                    movement *= this.forwardSpeed * absJoyPos.y;
                else
                    movement *= this.backwardSpeed * absJoyPos.y;
            }
            else
                movement *= this.sidestepSpeed * absJoyPos.x;
            // Bare hands are lowered while moving and raised again when still; an attack during
            // movement clears the flag so the hands are lowered again afterwards.
            if (movement == Vector3.zero)
            {
                if (this.manosBajadas)
                {
                    Debug.Log("HAY QUE SUBIR LAS MANOS");
                    this.SubirManos();
                }
            }
            else
            {
                if (!this.manosBajadas)
                {
                    Debug.Log("HAY QUE BAJAR LAS MANOS");
                    this.BajarManos();
                }
                else
                if (((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).IsPlaying("ataque"))
                    this.manosBajadas = false;
            }
            if (Input.GetKey(KeyCode.Space))
                this.modoDisparo = true;
            else
                this.modoDisparo = false;
            // Standing still makes the bob slow and small and plays "idle"; moving makes it faster
            // and larger and plays "correr". Neither clip is forced while a weapon swap or any
            // attack or shot clip is playing, or with bare hands.
            if (movement == Vector3.zero && this.armaActual && !this.disparando)
            {
                this.factor = 350;
                this.oscilacion = 0.07f;
                if ("Manos" != Globals.armaEquipada && !Globals.cambiandoArma && !this.armaActual.animation.IsPlaying("ataque") && !this.armaActual.animation.IsPlaying("disparo") && !this.armaActual.animation.IsPlaying("disparo1") && !this.armaActual.animation.IsPlaying("disparo2"))
                    this.armaActual.animation.Play("idle");
            }
            else
            if (this.armaActual && !this.disparando)
            {
                this.factor = 70;
                this.oscilacion = 0.2f;
                if ("Manos" != Globals.armaEquipada && !Globals.cambiandoArma && !this.armaActual.animation.IsPlaying("ataque") && !this.armaActual.animation.IsPlaying("disparo") && !this.armaActual.animation.IsPlaying("disparo1") && !this.armaActual.animation.IsPlaying("disparo2"))
                    this.armaActual.animation.Play("correr");
            }
            // Touch handling: a touch that begins in the bottom-right quarter fires, and any touch
            // ending stops firing.
            int id = 0;
            Touch[] touches = Input.touches;
            for (int len = touches.Length; id < len; id++)
            {
                if (touches[id].phase == TouchPhase.Began)
                {
                    if (touches[id].position.x > Screen.width - Screen.width / 4)
                        if (touches[id].position.y < Screen.height / 4)
                            this.modoDisparo = true;
                }
                else
                if (touches[id].phase == TouchPhase.Ended)
                    this.modoDisparo = false;
                // Touches in the left quarter at or below mid-height are left to the move stick;
                // every other dragging touch turns the view.
                if (touches[id].position.x <= Screen.width / 4 && !(touches[id].position.y > Screen.height / 2))
                    continue;
                if (Input.touchCount > 0)
                {
                    if (touches[id].phase == TouchPhase.Moved)
                    {
                        Vector2 dpos = touches[id].deltaPosition;
                        // A nonzero Globals.invertirEjeY flips the sign of the pitch delta.
                        int coefInv = Globals.invertirEjeY != 0 ? -1 : 1;
                        // Screen pixels map one to one onto degrees: dragging up by dy pixels
                        // lowers localEulerAngles.x by dy before the slerp.
                        this.destinoX = this.transform.localEulerAngles.x - coefInv * dpos.y;
                        this.destinoY = this.transform.localEulerAngles.y + dpos.x;
                        Quaternion rotation = Quaternion.Euler(this.destinoX, this.destinoY, 0);
                        this.transform.localRotation = Quaternion.Slerp(this.transform.localRotation, rotation, Time.deltaTime * this.smooth);
                    }
                }
            }
            bool curJump = false;
            // A weapon swap in progress blocks firing completely.
            if (this.modoDisparo && !Globals.cambiandoArma)
            {
                this.disparando = true;
                // A non-empty Globals.puerta means the player stands at a door; a locked door
                // gives its spoken warning only once, and an open one starts the scene change.
                if (Globals.puerta != string.Empty)
                {
                    Debug.Log("Entramos porque ya hay un destino");
                    if (!Globals.puertaAbierta)
                    {
                        if (!Globals.avisadoDePuertaCerrada)
                        {
                            Debug.Log("AVISANDO DE PUERTA CERRADA");
                            GameObject.Find("PuertaCerrada").audio.Play();
                            ((InfoMisiones)GameObject.Find("Info").GetComponent(typeof(InfoMisiones))).pintarFrase(null, Globals.puertaNumFrase, false);
                            Globals.avisadoDePuertaCerrada = true;
                        }
                    }
                    else
                        this.StartCoroutine(this.cargarNivel());
                }
                else if (this.objInteract == null)
                {
                    // Requests a new auto-aim sweep on the next frame.
                    Globals.autoApunte = 1;
                    switch (Globals.armaEquipada)
                    {
                        case "Manos":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.15f, true));
                            break;
                        case "Pistola1":
                            // Globals.ataqueACuerpo turns the gun into a melee weapon with a 0.15
                            // s wind-up.
                            if (Globals.ataqueACuerpo)
                                this.StartCoroutine(this.AtacarCuerpoACuerpo(0.15f, false));
                            else
                            if (!this.armaActual.animation.IsPlaying("ataque") && !(Time.time <= this.nextFire))
                            {
                                bool impactarEnGancho = false;
                                this.origen = Camera.main.transform.position;
                                // The shot follows the auto-aim direction when one exists,
                                // otherwise the camera forward, over up to 100 units.
                                this.destino = this.targetAutoAIM != Vector3.zero ? this.targetAutoAIM : Camera.main.transform.TransformDirection(Vector3.forward);
                                if (Physics.Raycast(this.origen, this.destino, out this.hit, 100, this.layerMask))
                                {
                                    print(this.hit.transform.name);
                                    if ((this.hit.transform).tag == "Enemigo")
                                    {
                                        this.hit.transform.SendMessage("PlayerHitEnemy", this.zonaImpacto, SendMessageOptions.DontRequireReceiver);
                                        if (this.zonaImpacto == 0)
                                            Globals.numDisparosCabeza = Globals.numDisparosCabeza + 1;
                                        if (Globals.sangreActivada != 0)
                                        {
                                            this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                            Destroy(this.auxParticulaSangre, 2);
                                        }
                                    }
                                    else if ((this.hit.transform).tag != "Interactuable")
                                    {
                                        this.auxBullet = (GameObject)Instantiate(this.bullet, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                        this.auxParticula = (GameObject)Instantiate(this.chispas, this.hit.point, this.chispas.transform.rotation);
                                        this.auxBullet.transform.parent = this.hit.transform;
                                        Destroy(this.auxBullet, 6 + 4);
                                    }
                                    else
                                        impactarEnGancho = true;
                                }
                                if (!impactarEnGancho)
                                {
                                    // Cooldown, animation, sound, ammo use and muzzle flash happen
                                    // only after the raycast, so a shot into empty space still
                                    // fires.
                                    this.nextFire = Time.time + this.fireRate * 2;
                                    this.armaActual.animation.Play("disparo");
                                    AudioSource.PlayClipAtPoint(this.shot, Camera.main.transform.position);
                                    this.numBalas = this.numBalas - 1;
                                    this.auxFogueo = (GameObject)Instantiate(this.fogueo, this.transform.position, this.transform.rotation);
                                    this.auxFogueo.transform.parent = this.armaActual.transform;
                                    // The flash is placed at a fixed offset in the weapon's local
                                    // space, flipped 180 degrees on z, and destroyed after 0.03 s.
                                    this.auxFogueo.transform.localPosition = new Vector3(0, 0.7678334f, 0.9805429f);
                                    this.auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
                                    Destroy(this.auxFogueo, 0.03f);
                                }
                            }
                            break;
                        case "Pistola2":
                            // In melee mode this gun only plays its "ataque" clip; no hit test
                            // follows.
                            if (Globals.ataqueACuerpo)
                                this.armaActual.animation.Play("ataque");
                            else if (!this.armaActual.animation.IsPlaying("ataque") && !(Time.time <= this.nextFire))
                            {
                                this.nextFire = Time.time + this.fireRate;
                                // turno starts at 2, so the first shot uses "disparo1" with the
                                // flash at +x, the second "disparo2" at -x, and so on.
                                this.turno = this.turno != 1 ? 1 : 2;
                                this.armaActual.animation.Play("disparo" + this.turno);
                                AudioSource.PlayClipAtPoint(this.shot, Camera.main.transform.position);
                                this.numBalas = this.numBalas - 1;
                                this.auxFogueo = (GameObject)Instantiate(this.fogueo, this.transform.position, this.transform.rotation);
                                this.auxFogueo.transform.parent = this.armaActual.transform;
                                this.auxFogueo.transform.localPosition = this.turno != 1 ? new Vector3(-0.3108508f, 0.752955f, 0.9878309f) : new Vector3(0.3108508f, 0.752955f, 0.9878309f);
                                this.auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
                                Destroy(this.auxFogueo, 0.03f);
                                this.origen = Camera.main.transform.position;
                                // This gun always shoots along the camera forward, yet still sends
                                // the zone of the last auto-aim sweep.
                                this.destino = Camera.main.transform.TransformDirection(Vector3.forward);
                                if (Physics.Raycast(this.origen, this.destino, out this.hit, 100, this.layerMask))
                                {
                                    print(this.hit.transform.name);
                                    if ((this.hit.transform).tag == "Enemigo")
                                    {
                                        if (this.zonaImpacto == 0)
                                            Globals.numDisparosCabeza = Globals.numDisparosCabeza + 1;
                                        this.hit.transform.SendMessage("PlayerHitEnemy", this.zonaImpacto);
                                        if (Globals.sangreActivada != 0)
                                        {
                                            this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                            Destroy(this.auxParticulaSangre, 2);
                                        }
                                    }
                                    else
                                    {
                                        this.auxBullet = (GameObject)Instantiate(this.bullet, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                        this.auxBullet.transform.parent = this.hit.transform;
                                        this.auxParticula = (GameObject)Instantiate(this.chispas, this.hit.point, this.chispas.transform.rotation);
                                        Destroy(this.auxBullet, 6 + 4);
                                    }
                                }
                            }
                            break;
                        // Melee weapons differ only in wind-up time and whether a second blow
                        // follows.
                        case "Hacha":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.4f, false));
                            break;
                        case "Llave":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.15f, true));
                            break;
                        case "Pala":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.35f, true));
                            break;
                        case "Espada1":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.35f, false));
                            break;
                        case "Espada2":
                            this.StartCoroutine(this.AtacarCuerpoACuerpo(0.35f, false));
                            break;
                        case "Escopeta":
                            if (Globals.ataqueACuerpo)
                                this.StartCoroutine(this.AtacarCuerpoACuerpo(0.2f, false));
                            else
                            if (!this.armaActual.animation.IsPlaying("ataque") && !(Time.time <= this.nextFire))
                            {
                                // The longest cooldown: four times fireRate.
                                this.nextFire = Time.time + this.fireRate * 4;
                                this.armaActual.animation.Play("disparo");
                                AudioSource.PlayClipAtPoint(this.shot, Camera.main.transform.position);
                                this.numBalas = this.numBalas - 1;
                                this.auxFogueo = (GameObject)Instantiate(this.fogueo, this.transform.position, this.transform.rotation);
                                this.auxFogueo.transform.parent = this.armaActual.transform;
                                this.auxFogueo.transform.localPosition = new Vector3(0, 0.7678334f, 0.9805429f);
                                this.auxFogueo.transform.localEulerAngles = new Vector3(0, 0, 180);
                                Destroy(this.auxFogueo, 0.03f);
                                this.origen = Camera.main.transform.position;
                                this.destino = this.targetAutoAIM != Vector3.zero ? this.targetAutoAIM : Camera.main.transform.TransformDirection(Vector3.forward);
                                if (Physics.Raycast(this.origen, this.destino, out this.hit, 100, this.layerMask))
                                {
                                    print(this.hit.transform.name);
                                    if ((this.hit.transform).tag == "Enemigo")
                                    {
                                        // As in melee, holding LeftControl sends PlayerKillEnemy
                                        // instead of a hit.
                                        if (!Input.GetKey(KeyCode.LeftControl))
                                            this.hit.transform.SendMessage("PlayerHitEnemy", this.zonaImpacto, SendMessageOptions.DontRequireReceiver);
                                        else
                                            (this.hit.transform).SendMessage("PlayerKillEnemy", SendMessageOptions.DontRequireReceiver);
                                        if (this.zonaImpacto == 0)
                                            Globals.numDisparosCabeza = Globals.numDisparosCabeza + 1;
                                        if (Globals.sangreActivada != 0)
                                        {
                                            this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                            Destroy(this.auxParticulaSangre, 2);
                                        }
                                    }
                                    else
                                    {
                                        this.auxBullet = (GameObject)Instantiate(this.bullet, this.hit.point + this.hit.normal * 0.01f, Quaternion.FromToRotation(Vector3.up, this.hit.normal));
                                        this.auxBullet.transform.parent = this.hit.transform;
                                        this.auxParticula = (GameObject)Instantiate(this.chispas, this.hit.point, this.chispas.transform.rotation);
                                        Destroy(this.auxBullet, 6 + 4);
                                    }
                                }
                            }
                            break;
                    }
                }
                else
                {
                    Globals.autoApunte = 1;
                    objInteract.SendMessage("EjecutaInteraccion");
                }
                // Runs for any equipped weapon other than bare hands once the count is exactly 0;
                // the swap flag then keeps it from starting twice.
                if (this.numBalas == 0 && "Manos" != Globals.armaEquipada && !Globals.cambiandoArma)
                    this.StartCoroutine(this.cambiarArma());
            }
            else
                this.disparando = false;
            if (curJump)
            {
                this.velocity = this.character.velocity;
                this.velocity.y = this.jumpSpeed;
            }
            else
            {
                // Gravity builds up in velocity every frame the player is not in turret mode.
                if (!this.modoTorreta)
                    this.velocity.y = this.velocity.y + Physics.gravity.y * Time.deltaTime;
                // The default 0.25 cuts the stick speed to a quarter, for example 16 to 4 units
                // per second at full forward.
                movement.x *= this.inAirMultiplier;
                movement.z *= this.inAirMultiplier;
            }
            // Stored before velocity and gravity are added, so the footstep check sees only the
            // stick-driven movement.
            this.movementSinGravedad = movement;
            if (movement != Vector3.zero && !this.lanzandoPisada)
                this.StartCoroutine(this.LanzarPisada());
            // The sum includes the accumulated vertical velocity plus one more Physics.gravity
            // term, and the whole vector is then scaled by deltaTime.
            movement += this.velocity;
            if (!this.modoTorreta)
                movement += Physics.gravity;
            movement *= Time.deltaTime;
            if (!this.modoTorreta)
                this.character.Move(movement);
            // Landing clears all stored velocity, so falling speed never carries over once the
            // controller is grounded.
            if (this.character.isGrounded)
                this.velocity = Vector3.zero;
        }
    }
    /// <summary>
    /// Head bob: each physics step adds cos(angulo) / factor * deltaTime * 90 to the camera height,
    /// then clamps it to 0.7..0.85. At a 0.02 s step and factor 70, one step moves at most about
    /// 0.026 units.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!Globals.finPartida)
        {
            float cameraY = GameObject.Find("Main Camera").transform.localPosition.y + (Mathf.Cos(this.angulo) / this.factor) * (Time.deltaTime * 90);
            Vector3 cameraYVec = GameObject.Find("Main Camera").transform.localPosition;
            cameraYVec.y = cameraY;
            GameObject.Find("Main Camera").transform.localPosition = cameraYVec;
            this.angulo += this.oscilacion;
            // The phase returns to 0 only after it reaches 360, so the cosine runs through many
            // cycles between resets.
            if (!(this.angulo < 360))
                this.angulo = 0;
            // Upper clamp at 0.85 first, then lower clamp at 0.7.
            float maxHead = Mathf.Min(0.85f, GameObject.Find("Main Camera").transform.localPosition.y);
            Vector3 maxHeadVec = GameObject.Find("Main Camera").transform.localPosition;
            maxHeadVec.y = maxHead;
            GameObject.Find("Main Camera").transform.localPosition = maxHeadVec;
            float minHead = Mathf.Max(0.7f, GameObject.Find("Main Camera").transform.localPosition.y);
            Vector3 minHeadVec = GameObject.Find("Main Camera").transform.localPosition;
            minHeadVec.y = minHead;
            GameObject.Find("Main Camera").transform.localPosition = minHeadVec;
        }
    }
    /// <summary>
    /// Message handler: spawns blood 0.5 up and 0.4 ahead of the player in its local space with no
    /// rotation, and only when Globals.sangreActivada is nonzero.
    /// </summary>
    public virtual void EnemyHitPlayer()
    {
        if (Globals.sangreActivada != 0)
        {
            this.auxParticulaSangre = (GameObject)Instantiate(this.sangre, this.transform.TransformPoint(new Vector3(0, 0.5f, 0.4f)), Quaternion.FromToRotation(Vector3.up, Vector3.up));
            Destroy(this.auxParticulaSangre, 2);
        }
    }
    /// <summary>
    /// Weapon swap: lowers the current weapon, waits 0.4 s, destroys it and instantiates the
    /// armaPorDefecto prefab from Resources under "Arma". Globals.cambiandoArma stays true for the
    /// whole swap, which blocks firing and the idle and run clips in Update.
    /// </summary>
    public virtual IEnumerator cambiarArma()
    {
        Debug.Log("CAMBIANDO DE ARMA");
        Globals.cambiandoArma = true;
        float centroZ = 0.2f;
        // The controller's centre is moved to z 0.2 at the start of every swap.
        Vector3 centro = this.character.center;
        centro.z = centroZ;
        this.character.center = centro;
        ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).Play("bajar");
        yield return new WaitForSeconds(0.4f);
        Destroy(((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).gameObject);
        // Female characters load from the "BrazosMujer/" subfolder; otherwise the bare name is
        // used.
        this.nuevaArma = (GameObject)Resources.Load((!Globals.pnjFemenino ? string.Empty : "BrazosMujer/") + this.armaPorDefecto);
        this.nuevaArma = (GameObject)Instantiate(this.nuevaArma, this.nuevaArma.transform.position, this.nuevaArma.transform.rotation);
        this.nuevaArma.transform.parent = GameObject.Find("Arma").transform;
        // Each default weapon needs its own local offset under "Arma": female bare hands sit
        // lower, and Pistola1 is shifted right.
        if (Globals.pnjFemenino && this.armaPorDefecto == "Manos")
            this.nuevaArma.transform.localPosition = new Vector3(0, -0.6245632f, 0);
        else if (this.armaPorDefecto != "Pistola1")
            this.nuevaArma.transform.localPosition = new Vector3(0, 0.1086595f, -0.14f);
        else
            this.nuevaArma.transform.localPosition = new Vector3(0.1324264f, 0.1086595f, -0.14f);
        this.nuevaArma.transform.localEulerAngles = new Vector3(0, 0, 0);
        this.nuevaArma.transform.localScale = new Vector3(1, 1, 1);
        ((FirstPersonControl)GameObject.Find("Player").GetComponent(typeof(FirstPersonControl))).ajustarVelocidadAnimacionesArma(this.nuevaArma);
        ((FirstPersonControl)GameObject.Find("Player").GetComponent(typeof(FirstPersonControl))).armaActual = this.nuevaArma;
        ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).Play("subir");
        ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).CrossFadeQueued("idle");
        // The global name changes only after the new model is set up, so the switch in Update
        // dispatches on the new weapon from the next fire press.
        Globals.armaEquipada = this.armaPorDefecto;
        Globals.cambiandoArma = false;
    }
    /// <summary>
    /// Door transition: plays one of eight door sounds ("0".."7"), shows the loading renderer,
    /// takes control and the joystick textures away, fades to black for 2 s, then loads
    /// "EscenaTransicion". The destination door is kept in Globals.destinoPuerta for the next
    /// scene.
    /// </summary>
    public virtual IEnumerator cargarNivel()
    {
        GameObject.Find("AbrirPuerta").transform.FindChild(Random.Range(0, 8).ToString()).audio.Play();
        GameObject.Find("Loading").renderer.enabled = true;
        Globals.destinoPuerta = Globals.puerta;
        Globals.playerControlable = false;
        this.modoDisparo = false;
        print("DegradadoANegroooooooooooooo");
        ((GUITexture)GameObject.Find("LeftJoystick").GetComponent(typeof(GUITexture))).enabled = false;
        ((GUITexture)GameObject.Find("RightJoystick").GetComponent(typeof(GUITexture))).enabled = false;
        this.PlanoNegro.active = true;
        this.PlanoNegro.animation.Play("FadeOut");
        yield return new WaitForSeconds(2);
        // These three objects are kept alive across the load.
        DontDestroyOnLoad(GameObject.Find("First Person Controls"));
        DontDestroyOnLoad(GameObject.Find("Dual Joysticks"));
        DontDestroyOnLoad(GameObject.Find("FIN"));
        Debug.Log("Cambiamos a la escena de transicion");
        // Written before the load so OnLevelWasLoaded can read the new scene name.
        Globals.escenaCargada = "EscenaTransicion";
        Application.LoadLevel("EscenaTransicion");
    }
    /// <summary>
    /// Setter for the look smoothing rate used by the touch slerp in Update.
    /// </summary>
    public virtual void ChangeSmooth(float valor)
    {
        this.smooth = valor;
    }
    /// <summary>
    /// Message handler: destroys the object that a pickup sends when the player takes it.
    /// </summary>
    public virtual void DestroyIt(GameObject objeto)
    {
        Destroy(objeto);
    }
    /// <summary>
    /// After a scene load, except the menu and FINALMUNDO1, the controller's step and slope limits
    /// are set per scene type and the camera is put back at height 0.78 with the bob phase reset.
    /// "Piso" scenes, except in mission 14, get 0 for both limits; all others get 0.1 and 70.
    /// </summary>
    public virtual void OnLevelWasLoaded()
    {
        if (!Globals.escenaCargada.Contains("01-Menu") && Globals.escenaCargada != "FINALMUNDO1")
        {
            if (Globals.escenaCargada.Contains("Piso") && Globals.mision != 14)
            {
                ((CharacterController)this.GetComponent(typeof(CharacterController))).stepOffset = 0;
                ((CharacterController)this.GetComponent(typeof(CharacterController))).slopeLimit = 0;
            }
            else
            {
                ((CharacterController)this.GetComponent(typeof(CharacterController))).stepOffset = 0.1f;
                ((CharacterController)this.GetComponent(typeof(CharacterController))).slopeLimit = 70;
            }
            // 0.78 lies inside the 0.7..0.85 range that FixedUpdate clamps to.
            GameObject.Find("Main Camera").transform.localPosition = new Vector3(0, 0.78f, 0);
            this.angulo = 0;
        }
    }
    /// <summary>
    /// Lowers bare hands only when they are idle and not attacking; the flag is set only when the
    /// lowering clip actually starts.
    /// </summary>
    public virtual void BajarManos()
    {
        Debug.Log("ENTRA EN BAJAR MANOS");
        if ("Manos" == Globals.armaEquipada && ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).IsPlaying("idle") && !((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).IsPlaying("ataque"))
        {
            ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).CrossFade("bajar");
            this.manosBajadas = true;
            Debug.Log("BAJANDO MANOS:::");
        }
    }
    /// <summary>
    /// Raises bare hands and queues idle unless an attack clip is playing; the flag is cleared in
    /// either case, as long as bare hands are equipped.
    /// </summary>
    public virtual void SubirManos()
    {
        if ("Manos" == Globals.armaEquipada)
        {
            if (!((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).IsPlaying("ataque"))
            {
                ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).CrossFade("subir");
                ((Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation))).CrossFadeQueued("idle");
                Debug.Log("SUBIENDO MANOS:::");
            }
            this.manosBajadas = false;
        }
    }
}
