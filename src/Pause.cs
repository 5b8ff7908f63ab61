/*
 * Runs the in-game pause menu and the scene changes that start from it. Update reads Escape and
 * mouse releases: Escape or a tap in the top-left corner calls pausar. pausar caches the HUD and
 * joystick objects, hides them, spawns a language-specific panel in front of the camera with the
 * wrapped mission phrase, and sets timeScale to zero; despausar undoes these steps using the
 * cached references. Panel buttons are found by raycast and matched by object name, and lead to
 * cargarNivel, which fades to black before loading a scene. Start must run first because it picks
 * the panel prefab and builds the phrase through selectFrase and formatearFrase.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour
{
    /// <summary>
    /// Black plane that cargarNivel activates and fades with its FadeOut animation before every
    /// scene load it performs.
    /// </summary>
    public GameObject planoNegro;
    /// <summary>
    /// Panel prefab that pausar instantiates; Start replaces the inspector value with the entry for
    /// the current language code when that code is one of the six it knows.
    /// </summary>
    public GameObject pausa;
    /// <summary>
    /// Per-language panels indexed ALE 0, ENG 1, ESP 2, FRA 3, ITA 4, POR 5; the array needs at
    /// least six entries in that order, and Start nulls every entry after choosing one.
    /// </summary>
    public GameObject[] pausasIdiomas;
    /// <summary>
    /// True from pausar until despausar; Update uses it to decide what Escape does and to ignore a
    /// corner tap or a Continue press that would not change anything.
    /// </summary>
    public bool pausado;
    /// <summary>
    /// The live pause panel instance, created by pausar and destroyed by despausar.
    /// </summary>
    private GameObject aux;
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// auxHUD and auxJoystick are set only in pausar; MostrarHUD, despausar and the buttons read
    /// them, so pausar has to have run before any of those.
    /// </summary>
    private GameObject auxHUD;
    private GameObject auxJoystick;
    /// <summary>
    /// Set when pausar finds MouseLook enabled, so that despausar re-enables it only in that case;
    /// nothing here sets it back to false.
    /// </summary>
    private bool versionPC;
    /// <summary>
    /// The inspector value 256 is the bit for layer 8; Start inverts it once, so raycasts then hit
    /// every layer except layer 8.
    /// </summary>
    public int layerMask = 256;
    /// <summary>
    /// Wrapped mission text that is written into the panel's TextoPause child each time the panel
    /// is spawned.
    /// </summary>
    public string fraseDePausa;
    /// <summary>
    /// Set by the Restart button so that OnLevelWasLoaded in the next level removes this object's
    /// grandparent.
    /// </summary>
    private bool marcarParaBorrar = false;
    public virtual void OnLevelWasLoaded()
    {
        // Goes up two parents, so this object must sit at least two levels deep; destroying the
        // grandparent also removes this component and everything under it.
        if (marcarParaBorrar) Destroy(transform.parent.transform.parent.gameObject);
    }
    
    public virtual void Start()
    {
        // Example: 256 becomes ~256, a mask with every bit set except bit 8.
        layerMask = ~layerMask;
        // Makes the scene start at normal speed even if the previous scene left timeScale at zero
        // during a pause.
        Time.timeScale = 1f;
        // Built once from the mission number current at Start, so a later change to Globals.mision
        // does not change the panel text.
        fraseDePausa = selectFrase(Globals.mision);
        string idioma = Globals.idioma;
        // If the language code matches none of these, pausa keeps the panel assigned in the
        // inspector.
        if (idioma == "ALE") pausa = pausasIdiomas[0];
        else if (idioma == "ENG") pausa = pausasIdiomas[1];
        else if (idioma == "ESP") pausa = pausasIdiomas[2];
        else if (idioma == "FRA") pausa = pausasIdiomas[3];
        else if (idioma == "ITA") pausa = pausasIdiomas[4];
        else if (idioma == "POR") pausa = pausasIdiomas[5];
        // pausa keeps its own reference, so only the array slots are cleared; after this the array
        // cannot be used to pick a different panel.
        for (var i = 0; i < pausasIdiomas.Length; ++i) pausasIdiomas[i] = null;
    }
    
    public virtual void Update()
    {
        // All pause and button input is ignored once the player is dead.
        if (!Globals.jugadorMuerto)
        {
            // Escape toggles in both directions, while the corner tap below can only pause.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (!pausado) pausar();
                else despausar();
            }
            if (Input.GetMouseButtonUp(0))
            {
                // The ray is built before the corner check, but the corner case returns without
                // casting it.
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Draws a unit-length line along the ray for one frame, visible only in the Scene
                // view.
                Debug.DrawRay(ray.origin, ray.direction, Color.yellow);
                // Mouse coordinates start at the bottom-left, so this region is the top-left
                // corner; on a 1920x1080 screen it means x below 192 and y above 950.4.
                if (Input.mousePosition.x < Screen.width * 0.1f && Input.mousePosition.y > Screen.height * 0.88f)
                {
                    // A corner tap never unpauses and is ignored after the match ends; the return
                    // stops the same click from also reaching a panel button through the raycast.
                    if (!pausado && !Globals.finPartida) pausar();
                    return;
                }
                // Only the first collider hit counts, and objects on layer 8 are skipped by the
                // inverted mask.
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask))
                {
                    print("TOCA " + hit.transform.name + " .Su layer es: " + hit.transform.gameObject.layer);
                    string nombreTocado = hit.transform.name;
                    // Buttons are identified only by the hit object's name, so renaming a panel
                    // child silently removes its action.
                    if (nombreTocado == "Continue")
                    {
                        // Continue does nothing when the game is not paused.
                        if (pausado) despausar();
                    }
                    else if (nombreTocado == "Restart")
                    {
                        // Restart removes the HUD and the joysticks before the new scene loads.
                        Destroy(GameObject.Find("HUD"));
                        // cargarNivel waits with WaitForSeconds, which runs on scaled time, so
                        // timeScale must be back at 1 or the fade wait would never finish.
                        Time.timeScale = 1f;
                        Destroy(GameObject.Find("Dual Joysticks"));
                        // The save message has to go out before FIN is destroyed; SendMessage
                        // calls the receiver at once, and Destroy takes effect only at the end of
                        // the frame.
                        GameObject.Find("FIN").SendMessage("ActualizarGlobalsYGuardarDatos");
                        Destroy(GameObject.Find("FIN"));
                        // auxJoystick is the joystick cached by pausar; it may be the same object
                        // already passed to Destroy above.
                        Destroy(auxJoystick);
                        // Example: mission 3 loads "EscenaVacia3", and mission 1 or lower loads
                        // "EscenaVacia".
                        if (Globals.mision > 1) StartCoroutine_Auto(cargarNivel("EscenaVacia" + Globals.mision));
                        else StartCoroutine_Auto(cargarNivel("EscenaVacia"));
                        // The flag is set in the same frame the coroutine starts, long before the
                        // load runs, so OnLevelWasLoaded in the new level sees it.
                        marcarParaBorrar = true;
                    }
                    else if (nombreTocado == "Exit" || nombreTocado == "ToMainMenu")
                    {
                        // Exit and ToMainMenu share one path; unlike Restart it does not destroy
                        // FIN or set marcarParaBorrar, and it always goes to the menu transition
                        // scene.
                        Debug.Log("SALIENDO...");
                        Destroy(GameObject.Find("HUD"));
                        // As in Restart, the fade wait in cargarNivel needs a nonzero timeScale.
                        Time.timeScale = 1f;
                        Debug.Log("Restaurado timescale...");
                        GameObject.Find("FIN").SendMessage("ActualizarGlobalsYGuardarDatos");
                        Destroy(auxJoystick);
                        StartCoroutine_Auto(cargarNivel("EscenaTransicionAMenu"));
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Needs active objects named Pause (with an AudioSource), Player (with MouseLook), HUD and
    /// Dual Joysticks; if any is missing, a NullReferenceException stops the method before
    /// timeScale reaches zero.
    /// </summary>
    public virtual void pausar()
    {
        print(Time.timeSinceLevelLoad.ToString());
        GameObject.Find("Pause").audio.Play();
        pausado = true;
        // Clears the shared control flag; despausar sets it back to true.
        Globals.playerControlable = false;
        // MouseLook is disabled only if it was on, and versionPC records this so that despausar
        // restores the same state.
        if ((GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).enabled)
        {
            versionPC = true;
            (GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).enabled = false;
        }
        // The references are cached because GameObject.Find returns only active objects, and the
        // joystick object is deactivated just below, so despausar could not find it again by name.
        auxHUD = GameObject.Find("HUD");
        auxJoystick = GameObject.Find("Dual Joysticks");
        MostrarHUD(false);
        auxJoystick.SetActiveRecursively(false);
        // The spawn position and rotation are replaced right away: the panel is parented to the
        // main camera and placed by local values, so the prefab's own placement does not matter.
        aux = Instantiate(pausa, pausa.transform.position, pausa.transform.rotation) as GameObject;
        aux.transform.parent = Camera.main.transform;
        // Puts the panel 0.02 units ahead along the camera's local z axis, with a fixed (90, 180,
        // 0) local rotation.
        aux.transform.localPosition = new Vector3(0, 0, 0.02f);
        aux.transform.localEulerAngles = new Vector3(90, 180, 0);
        ((TextMesh)aux.transform.Find("TextoPause").gameObject.GetComponent(typeof(TextMesh))).text = fraseDePausa;
        // Set last, so every step above runs at normal time; after this, physics and scaled-time
        // waits stop, while Update keeps running and still reads input.
        Time.timeScale = 0f;
    }
    
    /// <summary>
    /// Each named child must exist under the cached HUD, or Find returns null and the call throws.
    /// Marcos is switched together with its children, the others only at their own level, and Info
    /// keeps its object active while only its renderer is switched.
    /// </summary>
    public virtual void MostrarHUD(bool estado)
    {
        auxHUD.transform.Find("AroJoystick").gameObject.active = estado;
        auxHUD.transform.Find("Marcos").gameObject.SetActiveRecursively(estado);
        auxHUD.transform.Find("panelInfo").gameObject.active = estado;
        auxHUD.transform.Find("PauseButton").gameObject.active = estado;
        auxHUD.transform.Find("PauseButtonImg").gameObject.active = estado;
        auxHUD.transform.Find("Vida").gameObject.active = estado;
        auxHUD.transform.Find("Vida1").gameObject.active = estado;
        auxHUD.transform.Find("Vida2").gameObject.active = estado;
        auxHUD.transform.Find("Vida3").gameObject.active = estado;
        auxHUD.transform.Find("Vida4").gameObject.active = estado;
        auxHUD.transform.Find("Vida5").gameObject.active = estado;
        auxHUD.transform.Find("Info").gameObject.renderer.enabled = estado;
    }
    
    /// <summary>
    /// Reverses pausar and restores timeScale last; it relies on aux, auxHUD and auxJoystick from
    /// the most recent pausar call.
    /// </summary>
    public virtual void despausar()
    {
        pausado = false;
        // The panel instance is removed at the end of the frame.
        Destroy(aux);
        print("DESPAUSADO");
        // Player stays active during the pause, so it can still be found by name here.
        if (versionPC) (GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).enabled = true;
        MostrarHUD(true);
        // Uses the cached reference, because the deactivated joystick object can no longer be
        // found with GameObject.Find.
        auxJoystick.SetActiveRecursively(true);
        Globals.playerControlable = true;
        Time.timeScale = 1f;
    }
    
    /// <summary>
    /// Coroutine started by the Restart and Exit buttons. It fades to black, then stores the scene
    /// name in Globals.escenaCargada and loads that scene.
    /// </summary>
    public virtual IEnumerator cargarNivel(string nivel)
    {
        planoNegro.active = true;
        planoNegro.animation.Play("FadeOut");
        // The wait lasts the clip length in scaled time, so with timeScale at zero it would stall
        // here; both callers set timeScale to 1 first.
        yield return new WaitForSeconds(planoNegro.animation["FadeOut"].clip.length);
        // The name is stored before LoadLevel is called, so the global is already set when the
        // load happens.
        Globals.escenaCargada = nivel;
        Application.LoadLevel(nivel);
    }
    
    /// <summary>
    /// Lowers the weapon through the Animation found under Arma and disables player movement, then
    /// after two seconds spawns a blood pool just below the camera.
    /// </summary>
    public virtual IEnumerator muertePlayer()
    {
        (GameObject.Find("Arma").GetComponentInChildren(typeof(Animation)) as Animation).Play("bajar");
        (GameObject.Find("Player").GetComponent("FirstPersonControl") as FirstPersonControl).enabled = false;
        // This wait uses scaled time, so it does not finish while timeScale is zero.
        yield return new WaitForSeconds(2);
        // The prefab must sit in a Resources folder under the name CharcoSangre.
        GameObject charco = Resources.Load("CharcoSangre") as GameObject;
        // This local aux hides the field aux, so the pause panel reference is not touched.
        GameObject aux = (GameObject)Instantiate(charco, Camera.main.transform.position, charco.transform.rotation);
        // Example: a camera at y = 1.5 puts the pool at y = 1.466.
        var alturaSuelo = aux.transform.position.y - 0.034f;
        var posicion = aux.transform.position;
        posicion.y = alturaSuelo;
        aux.transform.position = posicion;
        // A speed of 0.05 makes the clip play twenty times slower than its normal length.
        aux.animation["sangreSuelo 1"].speed = 0.05f;
        aux.animation.Play("sangreSuelo 1");
    }
    
    /// <summary>
    /// Picks a phrase by language code, then by mission number from 1 to 18, and wraps it with
    /// formatearFrase. An unknown code or a mission outside 1 to 18 leaves aux null, and that null
    /// becomes the panel text.
    /// </summary>
    public virtual string selectFrase(int numMision)
    {
        string aux = null;
        string idioma = Globals.idioma;
        if (idioma == "ESP")
        {
            switch (numMision)
            {
                // Every phrase in these tables ends with a space: formatearFrase copies only words
                // that have a space after them, so without it the last word would be lost.
                case 1:
                    aux = formatearFrase("Tengo que dirigirme al parque de bomberos. Es allí donde comenzaremos el reportaje. ");
                    break;
                case 2:
                    aux = formatearFrase("Tengo que conseguir las imágenes de la mujer que grita. Los espectadores estarán encantados. ");
                    break;
                case 3:
                    aux = formatearFrase("Tengo que avisar a todos los vecinos del edificio para reunirlos en el portal. ");
                    break;
                case 4:
                    aux = formatearFrase("La batería de la cámara parece agotada. Hay que encontrar otra para seguir grabando. ");
                    break;
                case 5:
                    aux = formatearFrase("Tengo que restaurar la luz. Los fusibles deberían estar en la planta baja. ");
                    break;
                case 6:
                    aux = formatearFrase("Será mejor que encontremos una salida. Puede que haya una atravesando el taller. ");
                    break;
                case 7:
                    aux = formatearFrase("La otra salida posible es el ático. Necesito dos llaves para escapar por allí. ");
                    break;
                case 8:
                    aux = formatearFrase("Debo cruzar los conductos del aire hasta llegar a la azotea. ");
                    break;
                case 9:
                    aux = formatearFrase("Tengo que regresar y buscar otra salida. Si es necesario, me enfrentaré a Medeiros. ");
                    break;
                case 10:
                    aux = formatearFrase("La misión actual consiste en despejar el edificio. Debo eliminar a todos los zombies. ");
                    break;
                case 11:
                    aux = formatearFrase("La situación es peor de lo que parecía. Tengo que buscar una salida a través del taller. ");
                    break;
                case 12:
                    aux = formatearFrase("Debo evitar a toda costa que la infección se extienda. Nadie debe salir vivo. ");
                    break;
                case 13:
                    aux = formatearFrase("Hay una brecha en el parking. Debo cruzar el taller y las alcantarillas para llegar allí. ");
                    break;
                case 14:
                    aux = formatearFrase("En esta misión tengo que asegurar el perímetro y despejar las tres plantas del parking. ");
                    break;
                case 15:
                    aux = formatearFrase("Hay tres adolescentes atrapados en las alcantarillas. Tengo que ayudarlos a escapar. ");
                    break;
                case 16:
                    aux = formatearFrase("Parece que algunos GEOS están infectados. Tengo que eliminarlos a todos. ");
                    break;
                case 17:
                    aux = formatearFrase("Unos adolescentes están acorralados en la azotea. Hay que protegerlos. ");
                    break;
                case 18:
                    aux = formatearFrase("Hay que evitar que esto se vuelva a repetir. Debo recoger 15 muestras de sangre. ");
                    break;
            }
        }
        else if (idioma == "ENG")
        {
            // Same mission numbering as the Spanish table; only the text differs.
            switch (numMision)
            {
                case 1:
                    aux = formatearFrase("I must go to the fire station, that's where my report begins ");
                    break;
                case 2:
                    aux = formatearFrase("I must record some shots of the screaming woman, the viewers will be thrilled ");
                    break;
                case 3:
                    aux = formatearFrase("I must alert all the building's residents to go down to the lobby ");
                    break;
                case 4:
                    aux = formatearFrase("The camera battery is about to go off, we should find another battery so we can keep recording. ");
                    break;
                case 5:
                    aux = formatearFrase("This is getting interesting, we must record it all. ");
                    break;
                case 6:
                    aux = formatearFrase("We need to escape from here, this has gone too far. ");
                    break;
                case 7:
                    aux = formatearFrase("The basement is blocked, we'll have to escape via the rooftop. ");
                    break;
                case 8:
                    aux = formatearFrase("The incident is more serious than I thought - that woman didn't seem to be from this world. ");
                    break;
                case 9:
                    aux = formatearFrase("Our only chance is to confront her, if we don't, she'll kill us all. ");
                    break;
                case 10:
                    aux = formatearFrase("We must do a full inspection of the building, let's go floor by floor. ");
                    break;
                case 11:
                    aux = formatearFrase("If the priest is right, maybe we're fighting something bigger than an epidemic. ");
                    break;
                case 12:
                    aux = formatearFrase("The group of infected people is heading for the exit, we must stop them escaping! ");
                    break;
                case 13:
                    aux = formatearFrase("There was a security breach in the perimeter over the sewer system, we should close it immediately. ");
                    break;
                case 14:
                    aux = formatearFrase("The group of infected people has found a way out through the parking lot, we must stop them immediately. ");
                    break;
                case 15:
                    aux = formatearFrase("Now we must take all the civilians who survived the epidemic to safety. ");
                    break;
                case 16:
                    aux = formatearFrase("Many of my colleagues have been infected! I should terminate them. That's what they would want! ");
                    break;
                case 17:
                    aux = formatearFrase("That group of kids needs our protection, this time we'll do it from the air. ");
                    break;
                case 18:
                    aux = formatearFrase("We should collect some blood samples so the scientist can study the origin of the epidemic ");
                    break;
            }
        }
        else if (idioma == "FRA")
        {
            switch (numMision)
            {
                case 1:
                    aux = formatearFrase("Je dois aller à la caserne des pompiers. C'est là que nous commencerons le reportage. ");
                    break;
                case 2:
                    aux = formatearFrase("Je dois obtenir des images de la femme qui crie. Les spectateurs vont adorer. ");
                    break;
                case 3:
                    aux = formatearFrase("Je dois prévenir tous les voisins du bâtiment pour les rassembler à l'entrée. ");
                    break;
                case 4:
                    aux = formatearFrase("La caméra n'a presque plus de batterie. Il faut en trouver une pour continuer l'enregistrement. ");
                    break;
                case 5:
                    aux = formatearFrase("Çà devient intéressant ! Il faut tout enregistrer. ");
                    break;
                case 6:
                    aux = formatearFrase("Il faut sortir d'ici. C'est allé trop loin. ");
                    break;
                case 7:
                    aux = formatearFrase("Le sous-sol est bloqué. Il va falloir s'échapper par la terrasse du bâtiment. ");
                    break;
                case 8:
                    aux = formatearFrase("L'incident est plus grave de ce qu'on imaginait. Cette femme ne semble pas humaine ! ");
                    break;
                case 9:
                    aux = formatearFrase("Il n'y a qu'une seule chance, il faut l'affronter. Si on ne le fait pas, c'est elle qui en finira avec nous. ");
                    break;
                case 10:
                    aux = formatearFrase("Le bâtiment doit être examiné à fond. Il faut parcourir tous les étages un à un. ");
                    break;
                case 11:
                    aux = formatearFrase("Si le prêtre à raison, ce que nous affrontons est peut-être beaucoup plus grave qu'une épidémie. ");
                    break;
                case 12:
                    aux = formatearFrase("Le groupe d'infectés se dirige vers les sorties du bâtiment. Il ne faut pas les laisser s'échapper ! ");
                    break;
                case 13:
                    aux = formatearFrase("Il y a eu une brèche dans le périmètre vers les égouts. Il faut la refermer tout de suite. ");
                    break;
                case 14:
                    aux = formatearFrase("Le groupe d'infectés a trouvé une voie d'échappement au travers du parking. Il faut tout de suite les retenir. ");
                    break;
                case 15:
                    aux = formatearFrase("C'est le moment de mettre tous les civils sains à l'abri. ");
                    break;
                case 16:
                    aux = formatearFrase("Plusieurs de mes partenaires ont été infectés. Je dois les éliminer. C'est ce qu'ils auraient souhaité ! ");
                    break;
                case 17:
                    aux = formatearFrase("Ce groupe d'enfants a besoin de notre protection. Cette fois, nous le ferons depuis l'air. ");
                    break;
                case 18:
                    aux = formatearFrase("Il faut prendre des échantillons de sang pour que les scientifiques puissent analyser l'origine de l'épidémie. ");
                    break;
            }
        }
        else if (idioma == "ALE")
        {
            switch (numMision)
            {
                case 1:
                    aux = formatearFrase("Ich muss zur Feuerwache gehen. Wir werden dort mit der Reportage beginnen. ");
                    break;
                case 2:
                    aux = formatearFrase("Ich muss die Aufnahmen von der schreienden Frau bekommen. Die Zuschauer werden begeistert sein. ");
                    break;
                case 3:
                    aux = formatearFrase("Ich muss alle Hausbewohner benachrichtigen, um sie an der Pforte zu versammeln. ");
                    break;
                case 4:
                    aux = formatearFrase("Die Kamera hat fast keine Batterie mehr. Wir müssen eine Ersatzbatterie finden, um weiter filmen zu können. ");
                    break;
                case 5:
                    aux = formatearFrase("Das wird interessant. Wir müssen alles filmen. ");
                    break;
                case 6:
                    aux = formatearFrase("Wir müssen von hier entkommen. Das ist zu weit gegangen. ");
                    break;
                case 7:
                    aux = formatearFrase("Der Keller ist gesperrt. Wir müssen über die Dachterrasse des Gebäudes entkommen. ");
                    break;
                case 8:
                    aux = formatearFrase("Der Vorfall ist schlimmer als gedacht. Diese Frau scheint aus einer anderen Welt zu kommen! ");
                    break;
                case 9:
                    aux = formatearFrase("Unsere einzige Chance ist, gegen sie anzugehen. Wenn wir es nicht tun, wird sie uns fertigmachen. ");
                    break;
                case 10:
                    aux = formatearFrase("Wir müssen das ganze Gebäude absuchen. Lasst uns Stock für Stock vorgehen. ");
                    break;
                case 11:
                    aux = formatearFrase("Wenn der Priester Recht hat, kämpfen wir möglicherweise gegen etwas Schlimmeres als eine Epidemie. ");
                    break;
                case 12:
                    aux = formatearFrase("Ein Gruppe Infizierter geht zu den Ausgängen des Gebäudes. Wir müssen verhindern, dass sie entkommen können. ");
                    break;
                case 13:
                    aux = formatearFrase("Es hat einen Durchbruch im Schutzstreifen Richtung Abwasserkanalsystem gegeben. Wir müssen ihn sofort schließen. ");
                    break;
                case 14:
                    aux = formatearFrase("Die Gruppe der Infizierten hat einen Fluchtweg über das Parkhaus gefunden. Wir müssen sie sofort aufhalten. ");
                    break;
                case 15:
                    aux = formatearFrase("Nun müssen wir die gesamten Zivilisten in Sicherheit bringen, die die Epidemie überlebt haben. ");
                    break;
                case 16:
                    aux = formatearFrase("Viele meiner Kollegen sind infiziert. Ich muss sie vernichten. Sie würden es verstehen. ");
                    break;
                case 17:
                    aux = formatearFrase("Wir müssen diese Kindergruppe schützen. Das werden wir dieses Mal aus der Luft tun. ");
                    break;
                case 18:
                    aux = formatearFrase("Wir müssen Blutproben nehmen, damit die Wissenschaftler den Ursprung der Epidemie untersuchen können. ");
                    break;
            }
        }
        else if (idioma == "ITA")
        {
            switch (numMision)
            {
                case 1:
                    aux = formatearFrase("Devo andare alla caserma dei vigili del fuoco. È lì che cominceremo il reportage. ");
                    break;
                case 2:
                    aux = formatearFrase("Devo ottenere le immagini della donna che grida. Gli spettatori rimarranno affascinati. ");
                    break;
                case 3:
                    aux = formatearFrase("Devo avvisare tutti i vicini dell'edificio per riunirli nell'atrio. ");
                    break;
                case 4:
                    aux = formatearFrase("La telecamera è quasi senza batteria. Dobbiamo trovare una batteria di ricambio per continuare a riprendere. ");
                    break;
                case 5:
                    aux = formatearFrase("La cosa si fa interessante. Dobbiamo riprendere tutto. ");
                    break;
                case 6:
                    aux = formatearFrase("Dobbiamo scappare da questo posto. Le cose sono andate troppo in là. ");
                    break;
                case 7:
                    aux = formatearFrase("La cantina è bloccata. Dovremo scappare dalla terrazza dell'edificio. ");
                    break;
                case 8:
                    aux = formatearFrase("L'incidente è più grave di quello che immaginavamo. Questa donna non sembra di questo mondo! ");
                    break;
                case 9:
                    aux = formatearFrase("La nostra unica opzione è di affrontarla. Se non lo facciamo, ci ucciderà. ");
                    break;
                case 10:
                    aux = formatearFrase("Dobbiamo effettuare una ricognizione completa dell'edificio. Perlustriamolo piano per piano. ");
                    break;
                case 11:
                    aux = formatearFrase("Se il prete ha ragione, forse stiamo lottando contro qualcosa di più terrificante di un'epidemia. ");
                    break;
                case 12:
                    aux = formatearFrase("Il gruppo di infetti si dirige verso le uscite dell'edificio. Dobbiamo evitare che scappino. ");
                    break;
                case 13:
                    aux = formatearFrase("È stata aperta una breccia nel perimetro verso le fogne. Dobbiamo chiuderla immediatamente. ");
                    break;
                case 14:
                    aux = formatearFrase("Il gruppo di infetti ha trovato una via d'uscita attraverso il parcheggio. Dobbiamo fermarli subito. ");
                    break;
                case 15:
                    aux = formatearFrase("È il momento di mettere in salvo tutti i civili che sono sopravvissuti all'epidemia. ");
                    break;
                case 16:
                    aux = formatearFrase("Molti miei colleghi sono stati infettati. Devo eliminarli. Loro lo preferirebbero. ");
                    break;
                case 17:
                    aux = formatearFrase("Questo gruppo di bambini ha bisogno della nostra protezione. Questa volta lo faremo dall'alto. ");
                    break;
                case 18:
                    aux = formatearFrase("Dobbiamo raccogliere campioni di sangue perché gli scienziati studino l'origine dell'epidemia. ");
                    break;
            }
        }
        else if (idioma == "POR")
        {
            switch (numMision)
            {
                case 1:
                    aux = formatearFrase("Tenho de me dirigir para o quartel dos bombeiros. Iremos começar a reportagem a partir daí. ");
                    break;
                case 2:
                    aux = formatearFrase("Tenho de conseguir as imagens da mulher que grita. Os espetadores irão adorar. ");
                    break;
                case 3:
                    aux = formatearFrase("Tenho de avisar todos os moradores do edifício para os reunir na entrada. ");
                    break;
                case 4:
                    aux = formatearFrase("A câmara quase não tem bateria. Precisamos de encontrar uma de substituição para continuar a filmar. ");
                    break;
                case 5:
                    aux = formatearFrase("Isto está a ficar interessante. Temos de filmar tudo. ");
                    break;
                case 6:
                    aux = formatearFrase("Temos de fugir deste lugar. Isto já foi demasiado longe. ");
                    break;
                case 7:
                    aux = formatearFrase("A cave está bloqueada. Temos de fugir pelo terraço do edifício. ");
                    break;
                case 8:
                    aux = formatearFrase("O incidente é mais grave do que imaginávamos. Esta mulher não parece deste mundo! ");
                    break;
                case 9:
                    aux = formatearFrase("A nossa única opção é enfrentá-la. Se não o fizermos, irá acabar connosco. ");
                    break;
                case 10:
                    aux = formatearFrase("Temos de fazer um reconhecimento completo do edifício. Vamos percorrer todos os andares. ");
                    break;
                case 11:
                    aux = formatearFrase("Se o padre tiver razão, talvez estejamos a lutar contra algo mais assustador do que uma epidemia. ");
                    break;
                case 12:
                    aux = formatearFrase("O grupo de infetados dirige-se para as saídas do edifício. Temos de impedir que escapem. ");
                    break;
                case 13:
                    aux = formatearFrase("Houve uma quebra no perímetro dos esgotos. Temos de fechá-lo rapidamente. ");
                    break;
                case 14:
                    aux = formatearFrase("O grupo de infetados encontrou maneira de fugir pelo parque de estacionamento. Temos de detê-los imediatamente. ");
                    break;
                case 15:
                    aux = formatearFrase("Está na altura de colocar a salvo todos os civis que sobreviveram à epidemia. ");
                    break;
                case 16:
                    aux = formatearFrase("Muitos dos meus amigos foram infetados. Terei de eliminá-los. Eles iam querer que o fizesse. ");
                    break;
                case 17:
                    aux = formatearFrase("Este grupo de crianças precisa da nossa proteção. Desta vez iremos fazê-lo a partir do ar. ");
                    break;
                case 18:
                    aux = formatearFrase("Temos de recolher amostras de sangue para os cientistas estudarem a origem da epidemia. ");
                    break;
            }
        }
        return aux;
    }
    
    /// <summary>
    /// Greedy word wrap to about 20 characters per line, measured on positions in the input: k is
    /// the start of the next unread word, and j is the input index where the current output line
    /// began.
    /// </summary>
    public virtual string formatearFrase(string aux)
    {
        string aux1 = string.Empty;
        int i = 0;
        int j = 0;
        int k = 0;
        // Loops while a space remains at or after k, so any text after the last space is never
        // copied; an empty string returns empty.
        while (aux.IndexOf(" ", k) != -1)
        {
            var posEspacio = aux.IndexOf(" ", k);
            // A word fits if the space that ends it lies before j + 20. Example: in "Tengo que
            // dirigirme al ...", the spaces at 5, 9 and 19 fit on the first line, but the space at
            // 22 does not.
            if (posEspacio < (20 + j))
            {
                i = k;
                // Copies the characters from k up to the space one at a time.
                while (i < aux.IndexOf(" ", k))
                {
                    aux1 += aux[i];
                    ++i;
                }
                aux1 += " ";
                // Moves k past the space to the start of the next word.
                k = aux.IndexOf(" ", k) + 1;
            }
            else
            {
                // Starts a new line without advancing k, so the same word is tried again against
                // the new limit k + 20. Example: the output becomes "Tengo que dirigirme  \n",
                // ending in two spaces, and "al " then opens the next line with j = 20.
                aux1 += " \n";
                j = k;
            }
        }
        return aux1;
    }
}
