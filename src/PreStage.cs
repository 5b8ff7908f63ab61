/*
 * Plays a timed mission intro before gameplay, then hands control back to the level. Start hides
 * the player, looks up the intro's scene objects, fills the title and description for the current
 * language and mission, and runs the opening animations with coroutine waits. It then starts
 * escribirInfo, which types the description one character at a time and plays the closing
 * animations. At the end it restores the player, enables the mission components and destroys
 * itself. The scene objects that Start stores in fields are read later by escribirInfo, so the
 * lookups in Start have to finish before the typing coroutine starts.
 */
using UnityEngine;
using System.Collections;
using System;

public class PreStage : MonoBehaviour {

/// <summary>
/// camara is the intro camera; its CameraPreStageIN, CameraPreStageIDLE and CameraPreStageOUT clips
/// mark the opening, the typing and the closing stages.
/// </summary>
GameObject camara;
/// <summary>
/// planoNegro plays FadeIn when Start begins and FadeOut one second before the player is
/// reactivated.
/// </summary>
GameObject planoNegro;
GameObject stage;
/// <summary>
/// stageTitle carries the TextMesh that shows textoTitulo. Its material alpha is set to 0 in Start
/// before any of its clips play.
/// </summary>
GameObject stageTitle;
GameObject infoStage;
/// <summary>
/// infoStageT carries the TextMesh that escribirInfo fills character by character.
/// </summary>
GameObject infoStageT;
/// <summary>
/// personaje is the intro character. Its clips are picked by which ones exist: "idle", "Take 001"
/// or "hablar".
/// </summary>
GameObject personaje;
/// <summary>
/// textoTitulo is shown exactly as written. Only texto goes through formatearFrase to get line
/// breaks.
/// </summary>
String textoTitulo;
String texto;
/// <summary>
/// playerAux keeps the player reference for the whole sequence. The player is deactivated here, and
/// GameObject.Find cannot find inactive objects, so this stored reference is the only way to
/// reactivate it later.
/// </summary>
GameObject playerAux;

	// Use this for initialization
    public virtual IEnumerator Start () {

        // 1.3333334 is 4/3, so the intro camera renders at a fixed 4:3 aspect whatever the screen
        // shape.
        GameObject.Find("CameraPreStage").camera.aspect = 1.3333334f;
        
        // Keeps this object alive across scene loads, so the running intro coroutines are not cut
        // off. The object goes away only through the Destroy call near the end of escribirInfo.
        DontDestroyOnLoad(gameObject);

        // The lookup must happen while the player is still active, because Find skips inactive
        // objects. It is deactivated right after, so it cannot move or be seen during the intro.
        playerAux = GameObject.Find("First Person Controls");
        playerAux.SetActiveRecursively(false);
        
        camara = GameObject.Find("CameraPreStage");
        planoNegro = GameObject.Find("PlanoNegroPreStage");
        stage = GameObject.Find("MisionFondo");
        stageTitle = GameObject.Find("Mision");
        infoStage = GameObject.Find("InfoMisionFondo");
        infoStageT = GameObject.Find("InfoMision");
        personaje = GameObject.Find("personajePreStage");

        // The Animation indexer returns null when no clip has that name, so this test only checks
        // that an "idle" clip exists before changing its speed and playing it.
        if (personaje.animation["idle"])
        {
            // A speed of 0.2 plays the idle clip at one fifth of its normal rate.
            personaje.animation["idle"].speed = 0.2f;
            personaje.animation.Play("idle");
        }

        // Material.color returns a copy of the Color struct, so the alpha change only takes effect
        // when the modified copy is assigned back.
        Color colorTitulo = stageTitle.renderer.material.color;
        colorTitulo.a = 0;
        stageTitle.renderer.material.color = colorTitulo;
        // Must run before the title text is assigned and before escribirInfo is started, because
        // both read the two fields it fills.
        seleccionarTextos();
        (stageTitle.GetComponent(typeof(TextMesh)) as TextMesh).text = textoTitulo;

        // Setting speed to 1 makes sure the entry clip plays forward at normal rate before it
        // starts.
        camara.animation["CameraPreStageIN"].speed = 1;
        camara.animation.Play("CameraPreStageIN");
        planoNegro.animation.Play("FadeIn");

        // The waits add up: stageIN starts at 0.6 s, the title clip at 1.0 s, infoStageIN at 1.3
        // s, and the idle camera and talking clip at 1.9 s after Start begins.
        yield return new WaitForSeconds(0.6f);

        stage.animation.Play("stageIN");

        yield return new WaitForSeconds(0.4f);

        // The title's alpha was set to 0 above, so anything visible on the title after this point
        // comes from this clip.
        stageTitle.animation.Play("FadeOut");

        yield return new WaitForSeconds(0.3f);

        infoStage.animation.Play("infoStageIN");

        yield return new WaitForSeconds(0.6f);

        // CrossFade blends from the entry clip into the idle camera clip instead of cutting to it.
        camara.animation.CrossFade("CameraPreStageIDLE");

        // A "Take 001" clip is preferred when it exists. Otherwise "hablar" is used without an
        // existence check, so every intro character needs one of the two clips.
        if (personaje.animation["Take 001"])
        {
            // At 0.35 the talking clip plays at about a third of its normal speed while the text
            // is typed.
            personaje.animation["Take 001"].speed = 0.35f;
            personaje.animation.CrossFade("Take 001");
        }
        else
        {
            personaje.animation["hablar"].speed = 0.35f;
            personaje.animation.CrossFade("hablar");
        }

        // escribirInfo runs as its own coroutine, so Start ends here while the typing and closing
        // sequence goes on, timed from this moment.
        StartCoroutine(escribirInfo(texto));

    }

    /// <summary>
    /// Picks the title and description with an outer branch on Globals.idioma and an inner switch
    /// on Globals.mision. Each of the six language codes (ESP, ENG, FRA, ALE, ITA, POR) has the
    /// same mission cases: 1 to 16 and 18.
    /// </summary>
    public virtual void  seleccionarTextos () {

       // Language codes are compared as exact strings. Any other value of Globals.idioma matches
       // no branch, and both fields keep whatever they held before.
       if (Globals.idioma == "ESP")
       {           
           // There is no case 17 and no default. A mission number outside the listed cases leaves
           // textoTitulo and texto unchanged from their previous values.
           switch (Globals.mision)
           {
               // Each case assigns the title as is and passes the description through
               // formatearFrase. Every description literal ends with a space because
               // formatearFrase drops any characters after the last space.
               case 1:
                   this.textoTitulo = "1- Comienza la aventura";
                   // The wrapped result is what escribirInfo later types, so the inserted line
                   // breaks are typed too, one character each.
                   this.texto = formatearFrase("Esta noche hay que hacer un buen reportaje. Espero encontar material suficiente para grabar algo interesante. ");
                   break;
               case 2:
                   this.textoTitulo = "2- ¿Qué esta pasando?";
                   this.texto = formatearFrase("En este edificio está ocurriendo algo extraño, tenemos que descubrir de qué se trata. ");
                   break;
               case 3:
                   this.textoTitulo = "3- La mujer infectada";
                   this.texto = formatearFrase("Otros vecinos pueden contagiarse. Hay que ir piso por piso avisándolos a todos. ");
                   break;
               case 4:
                   this.textoTitulo = "4- Bateria baja";
                   this.texto = formatearFrase("La cámara apenas tiene batería. Necesitamos encontrar una de respuesto para seguir grabando. ");
                   break;
               case 5:
                   this.textoTitulo = "5- El apagón";
                   this.texto = formatearFrase("Esto se pone interesante. Tenemos que grabarlo todo. ");
                   break;
               case 6:
                   this.textoTitulo = "6- Hora de escapar";
                   this.texto = formatearFrase("Tenemos que escapar de este lugar. Esto ha ido demasiado lejos. ");
                   break;
               case 7:
                   this.textoTitulo = "7- A la azotea";
                   this.texto = formatearFrase("El sótano está bloqueado. Tendremos que escapar por la azotea del edificio. ");
                   break;
               case 8:
                   this.textoTitulo = "8- ¿Qué demonios es esto?";
                   this.texto = formatearFrase("El incidente es más grave de lo que imaginábamos. ¡Esa mujer no parece de este mundo! ");
                   break;
               case 9:
                   this.textoTitulo = "9- No hay escapatoria";
                   this.texto = formatearFrase("Nuestra única opción es enfrentarnos a ella. Si no lo hacemos, acabará con nosotros. ");
                   break;
               case 10:
                   this.textoTitulo = "10- Todo bajo control";
                   this.texto = formatearFrase("Tenemos que hacer un reconocimiento completo del edificio. Recorrámoslo planta por planta. ");
                   break;
               case 11:
                   this.textoTitulo = "11- El mal nos acecha";
                   this.texto = formatearFrase("Si el cura tiene razón, quizá estemos luchando contra algo más terrorífico que una epidemia. ");
                   break;
               case 12:
                   this.textoTitulo = "12- Nadie puede dejar la fiesta";
                   this.texto = formatearFrase("El grupo de infectados se dirige a las salidas del edificio. Tenemos que evitar que escapen. ");
                   break;
               case 13:
                   this.textoTitulo = "13- Fuera de control";
                   this.texto = formatearFrase("Ha habido una brecha en el perímetro hacia las alcantarillas. Tenemos que cerrarla de inmediato. ");
                   break;
               case 14:
                   this.textoTitulo = "14- El parking está completo";
                   this.texto = formatearFrase("EL grupo de infectados ha encontrado una vía de escapa a través del parking. Tenemos que detenerlos de inmediato. ");
                   break;
               case 15:
                   this.textoTitulo = "15- Vuelta a las alcantarillas";
                   this.texto = formatearFrase("Es el momento de poner a salvo a todos los civiles que hayan sobrevivido a la epidemia. ");
                   break;
               case 16:
                   this.textoTitulo = "16- Amigos que no volverán";
                   this.texto = formatearFrase("Muchos de mis compañeros han sido infectados. Debo eliminarles. Ellos lo querrían así. ");
                   break;
               case 18:
                   this.textoTitulo = "18- El cura abandona la iglesia";
                   this.texto = formatearFrase("Debemos recoger muestras de sangre para que los científicos estudien el origen de la epidemia. ");
                   break;
           }
       
       }
       else if (Globals.idioma == "ENG")
       {
           // The English block covers the same mission numbers as the Spanish one. A mission added
           // to one block shows text only in the languages whose blocks also get that case.
           switch (Globals.mision)
           {
               case 1:
                   // Titles are never wrapped, so their separators ("1 - " here, "1- " in most
                   // other blocks) appear on screen exactly as written.
                   this.textoTitulo = "1 - The journey begins";
                   this.texto = formatearFrase("We have to do a good report tonight, I hope we find something interesting to record. ");
                   break;
               case 2:
                   this.textoTitulo = "2 - What's going on?";
                   this.texto = formatearFrase("Something strange is happening in this building, we must find out what this is all about. ");
                   break;
               case 3:
                   this.textoTitulo = "3 - Infected woman";
                   this.texto = formatearFrase("Other neighbours might get infected; we need to go floor by floor to alert them. ");
                   break;
               case 4:
                   this.textoTitulo = "4 - Low Battery";
                   this.texto = formatearFrase("The camera battery is about to go off, we should find another battery so we can keep recording. ");
                   break;
               case 5:
                   this.textoTitulo = "5 - The Blackout";
                   this.texto = formatearFrase("This is getting interesting, we must record it all. ");
                   break;
               case 6:
                   this.textoTitulo = "6 - Time to escape";
                   this.texto = formatearFrase("We need to escape from here, this has gone too far. ");
                   break;
               case 7:
                   this.textoTitulo = "7 - To the rooftop";
                   this.texto = formatearFrase("The basement is blocked, we'll have to escape via the rooftop. ");
                   break;
               case 8:
                   this.textoTitulo = "8 - What the hell is this?";
                   // This sentence ends without a full stop but still ends with a space, which is
                   // enough for formatearFrase to keep its last word.
                   this.texto = formatearFrase("The incident is more serious than I thought - that woman didn't seem to be from this world ");
                   break;
               case 9:
                   this.textoTitulo = "9 - No way out";
                   this.texto = formatearFrase("Our only chance is to confront her, if we don't, she'll kill us all ");
                   break;
               case 10:
                   this.textoTitulo = "10 - Everything under control";
                   this.texto = formatearFrase("We must do a full inspection of the building, let's go floor by floor ");
                   break;
               case 11:
                   this.textoTitulo = "11 - Evil among us";
                   this.texto = formatearFrase("If the priest is right, maybe we're fighting something bigger than an epidemic. ");
                   break;
               case 12:
                   this.textoTitulo = "12 - Nobody is leaving the party";
                   this.texto = formatearFrase("The group of infected people is heading for the exit, we must stop them escaping! ");
                   break;
               case 13:
                   this.textoTitulo = "13 - Out of control";
                   this.texto = formatearFrase("There was a security breach in the perimeter over the sewer system, we should close it immediately. ");
                   break;
               case 14:
                   this.textoTitulo = "14 - The parking lot is full";
                   this.texto = formatearFrase("The group of infected people has found a way out through the parking lot, we must stop them immediately. ");
                   break;
               case 15:
                   this.textoTitulo = "15 - Back to the sewers";
                   this.texto = formatearFrase("Now we must take all the civilians who survived the epidemic to safety ");
                   break;
               case 16:
                   this.textoTitulo = "16 - Good friends we've lost";
                   this.texto = formatearFrase("Many of my colleagues have been infected! I should terminate them. That's what they would want! ");
                   break;
               case 18:
                   this.textoTitulo = "18 - The priest leaves the church";
                   this.texto = formatearFrase("We should collect some blood samples so the scientist can study the origin of the epidemic ");
                   break;
           }
       
       }
       else if (Globals.idioma == "FRA")
       {
           // French block: same mission numbers, with the text assigned the same way as above.
           switch (Globals.mision)
           {
               case 1:
                   this.textoTitulo = "1- L'aventure commence";
                   this.texto = formatearFrase("Il faut faire un bon reportage ce soir. J'espère trouver suffisamment de matériel pour enregistrer quelque chose d'intéressant. ");
                   break;
               case 2:
                   this.textoTitulo = "2- Qu'est-ce qui se passe ?";
                   this.texto = formatearFrase("Il y a quelque chose d'étrange qui se passe dans ce bâtiment, il faut vérifier de quoi il s'agit. ");
                   break;
               case 3:
                   this.textoTitulo = "3- La femme infectée";
                   this.texto = formatearFrase("Les autres voisins peuvent être contaminés. Il faut aller étage par étage pour les avertir. ");
                   break;
               case 4:
                   this.textoTitulo = "4- Batterie faible";
                   this.texto = formatearFrase("La caméra n'a presque plus de batterie. Il faut en trouver une pour continuer l'enregistrement. ");
                   break;
               case 5:
                   this.textoTitulo = "5- La panne de courant";
                   this.texto = formatearFrase("Çà devient intéressant ! Il faut tout enregistrer. ");
                   break;
               case 6:
                   this.textoTitulo = "6- C'est le moment d'échapper";
                   this.texto = formatearFrase("Il faut sortir d'ici. C'est allé trop loin. ");
                   break;
               case 7:
                   this.textoTitulo = "7- À la terrasse";
                   this.texto = formatearFrase("Le sous-sol est bloqué. Il va falloir s'échapper par la terrasse du bâtiment. ");
                   break;
               case 8:
                   this.textoTitulo = "8- Mon Dieu, qu'est-ce que c'est que çà ?";
                   this.texto = formatearFrase("L'incident est plus grave de ce qu'on imaginait. Cette femme ne semble pas humaine ! ");
                   break;
               case 9:
                   this.textoTitulo = "9- Aucune chance de sortir d'ici !";
                   this.texto = formatearFrase("Il n'y a qu'une seule chance, il faut l'affronter. Si on ne le fait pas, c'est elle qui en finira avec nous. ");
                   break;
               case 10:
                   this.textoTitulo = "10- Tout est sous contrôle";
                   this.texto = formatearFrase("Le bâtiment doit être examiné à fond. Il faut parcourir tous les étages un à un. ");
                   break;
               case 11:
                   this.textoTitulo = "11- Le mal nous guette";
                   this.texto = formatearFrase("Si le prêtre à raison, ce que nous affrontons est peut-être beaucoup plus grave qu'une épidémie. ");
                   break;
               case 12:
                   this.textoTitulo = "12- Que personne ne quitte la fête";
                   this.texto = formatearFrase("Le groupe d'infectés se dirige vers les sorties du bâtiment. Il ne faut pas les laisser s'échapper ! ");
                   break;
               case 13:
                   this.textoTitulo = "13- Hors de contrôle";
                   this.texto = formatearFrase("Il y a eu une brèche dans le périmètre vers les égouts. Il faut la refermer tout de suite. ");
                   break;
               case 14:
                   this.textoTitulo = "14- Le parking est complet";
                   this.texto = formatearFrase("Le groupe d'infectés a trouvé une voie d'échappement au travers du parking. Il faut tout de suite les retenir. ");
                   break;
               case 15:
                   this.textoTitulo = "15- De retour aux égouts";
                   this.texto = formatearFrase("C'est le moment de mettre tous les civils sains à l'abri. ");
                   break;
               case 16:
                   this.textoTitulo = "16- À nos amis qui nous ont quittés";
                   this.texto = formatearFrase("Plusieurs de mes partenaires ont été infectés. Je dois les éliminer. C'est ce qu'ils auraient souhaité ! ");
                   break;
               case 18:
                   this.textoTitulo = "18- Le prêtre quitte l'église";
                   this.texto = formatearFrase("Il faut prendre des échantillons de sang pour que les scientifiques puissent analyser l'origine de l'épidémie. ");
                   break;
           }
       
       }
       else if (Globals.idioma == "ALE")
       {
           // German block: same structure as the other languages. Its titles differ in punctuation
           // ("7.- ", "14. "), and that punctuation is shown verbatim.
           switch (Globals.mision)
           {
               case 1:
                   this.textoTitulo = "1- Das Abenteuer beginnt.";
                   this.texto = formatearFrase("Heute Nacht muss eine gute Reportage entstehen. Ich hoffe, genug Material zu finden, um etwas Interessantes aufnehmen zu können. ");
                   break;
               case 2:
                   this.textoTitulo = "2- Was ist los?";
                   this.texto = formatearFrase("In diesem Gebäude passiert etwas Eigenartiges. Wir müssen herausfinden, was da vor sich geht. ");
                   break;
               case 3:
                   this.textoTitulo = "3- Die infizierte Frau";
                   this.texto = formatearFrase("Andere Hausbewohner können angesteckt werden. Wir müssen sie alle Stock für Stock warnen. ");
                   break;
               case 4:
                   this.textoTitulo = "4- Batterie schwach";
                   this.texto = formatearFrase("Die Kamera hat fast keine Batterie mehr. Wir müssen eine Ersatzbatterie finden, um weiter filmen zu können. ");
                   break;
               case 5:
                   this.textoTitulo = "5- Der Stromausfall";
                   this.texto = formatearFrase("Das wird interessant. Wir müssen alles filmen. ");
                   break;
               case 6:
                   this.textoTitulo = "6- Zeit für die Flucht";
                   this.texto = formatearFrase("Wir müssen von hier entkommen. Das ist zu weit gegangen. ");
                   break;
               case 7:
                   this.textoTitulo = "7.- Auf der Dachterrasse";
                   this.texto = formatearFrase("Der Keller ist gesperrt. Wir müssen über die Dachterrasse des Gebäudes entkommen. ");
                   break;
               case 8:
                   this.textoTitulo = "8- Was zum Teufel ist das denn?";
                   this.texto = formatearFrase("Der Vorfall ist schlimmer als gedacht. Diese Frau scheint aus einer anderen Welt zu kommen! ");
                   break;
               case 9:
                   this.textoTitulo = "9- Es gibt kein Entkommen.";
                   this.texto = formatearFrase("Unsere einzige Chance ist, gegen sie anzugehen. Wenn wir es nicht tun, wird sie uns fertigmachen. ");
                   break;
               case 10:
                   this.textoTitulo = "10- Alles unter Kontrolle";
                   this.texto = formatearFrase("Wir müssen das ganze Gebäude absuchen. Lasst uns Stock für Stock vorgehen. ");
                   break;
               case 11:
                   this.textoTitulo = "11- Das Böse ist unter uns";
                   this.texto = formatearFrase("Wenn der Priester Recht hat, kämpfen wir möglicherweise gegen etwas Schlimmeres als eine Epidemie. ");
                   break;
               case 12:
                   this.textoTitulo = "12- Niemand kann hier weg.";
                   this.texto = formatearFrase("Ein Gruppe Infizierter geht zu den Ausgängen des Gebäudes. Wir müssen verhindern, dass sie entkommen können. ");
                   break;
               case 13:
                   this.textoTitulo = "13- Außer Kontrolle";
                   this.texto = formatearFrase("Es hat einen Durchbruch im Schutzstreifen Richtung Abwasserkanalsystem gegeben. Wir müssen ihn sofort schließen. ");
                   break;
               case 14:
                   this.textoTitulo = "14. Das Parkhaus ist komplett.";
                   this.texto = formatearFrase("Die Gruppe der Infizierten hat einen Fluchtweg über das Parkhaus gefunden. Wir müssen sie sofort aufhalten. ");
                   break;
               case 15:
                   this.textoTitulo = "15- Zurück in das Abwasserkanalsystem";
                   this.texto = formatearFrase("Nun müssen wir die gesamten Zivilisten in Sicherheit bringen, die die Epidemie überlebt haben. ");
                   break;
               case 16:
                   this.textoTitulo = "16- Freunde, die wir verloren haben";
                   this.texto = formatearFrase("Viele meiner Kollegen sind infiziert. Ich muss sie vernichten. Sie würden es verstehen. ");
                   break;
               case 18:
                   this.textoTitulo = "18- Der Priester verlässt die Kirche";
                   this.texto = formatearFrase("Wir müssen Blutproben nehmen, damit die Wissenschaftler den Ursprung der Epidemie untersuchen können. ");
                   break;
           }
       
       }
       else if (Globals.idioma == "ITA")
       {
           // Italian block: same mission cases. The closing brace follows straight after the
           // switch, with no blank line, unlike the other blocks; this changes nothing.
           switch (Globals.mision)
           {
               case 1:
                   this.textoTitulo = "1- Inizia l'avventura";
                   this.texto = formatearFrase("Questa notte dobbiamo fare un buon reportage. Spero di trovare sufficiente materiale per filmare qualcosa d'interessante. ");
                   break;
               case 2:
                   this.textoTitulo = "2- Che cosa sta succedendo?";
                   this.texto = formatearFrase("In questo edificio sta accadendo qualcosa di strano, dobbiamo scoprire di cosa si tratta. ");
                   break;
               case 3:
                   this.textoTitulo = "3- La donna infetta";
                   this.texto = formatearFrase("Altri vicini possono contagiarsi. Bisogna entrare in ogni appartamento e avvisare tutti. ");
                   break;
               case 4:
                   this.textoTitulo = "4- Batteria bassa";
                   this.texto = formatearFrase("La telecamera è quasi senza batteria. Dobbiamo trovare una batteria di ricambio per continuare a riprendere. ");
                   break;
               case 5:
                   this.textoTitulo = "5- Black-out";
                   this.texto = formatearFrase("La cosa si fa interessante. Dobbiamo riprendere tutto. ");
                   break;
               case 6:
                   this.textoTitulo = "6- Ora di scappare";
                   this.texto = formatearFrase("Dobbiamo scappare da questo posto. Le cose sono andate troppo in là. ");
                   break;
               case 7:
                   this.textoTitulo = "7- Sulla terrazza";
                   this.texto = formatearFrase("La cantina è bloccata. Dovremo scappare dalla terrazza dell'edificio. ");
                   break;
               case 8:
                   this.textoTitulo = "8- Che diavolo è questo?";
                   this.texto = formatearFrase("L'incidente è più grave di quello che immaginavamo. Questa donna non sembra di questo mondo! ");
                   break;
               case 9:
                   this.textoTitulo = "9- Non c'è scappatoia";
                   this.texto = formatearFrase("La nostra unica opzione è di affrontarla. Se non lo facciamo, ci ucciderà. ");
                   break;
               case 10:
                   this.textoTitulo = "10- Tutto sotto controllo";
                   this.texto = formatearFrase("Dobbiamo effettuare una ricognizione completa dell'edificio. Perlustriamolo piano per piano. ");
                   break;
               case 11:
                   this.textoTitulo = "11- Il male ci circonda";
                   this.texto = formatearFrase("Se il prete ha ragione, forse stiamo lottando contro qualcosa di più terrificante di un'epidemia. ");
                   break;
               case 12:
                   this.textoTitulo = "12- Nessuno può abbandonare la festa";
                   this.texto = formatearFrase("Il gruppo di infetti si dirige verso le uscite dell'edificio. Dobbiamo evitare che scappino. ");
                   break;
               case 13:
                   this.textoTitulo = "13- Fuori controllo";
                   this.texto = formatearFrase("È stata aperta una breccia nel perimetro verso le fogne. Dobbiamo chiuderla immediatamente. ");
                   break;
               case 14:
                   this.textoTitulo = "14- Il parcheggio è completo";
                   this.texto = formatearFrase("Il gruppo di infetti ha trovato una via d'uscita attraverso il parcheggio. Dobbiamo fermarli subito. ");
                   break;
               case 15:
                   this.textoTitulo = "15- Ritorno alle fogne";
                   this.texto = formatearFrase("È il momento di mettere in salvo tutti i civili che sono sopravvissuti all'epidemia. ");
                   break;
               case 16:
                   this.textoTitulo = "16- Amici che non ritorneranno.";
                   this.texto = formatearFrase("Molti miei colleghi sono stati infettati. Devo eliminarli. Loro lo preferirebbero. ");
                   break;
               case 18:
                   // This title ends with a trailing space, which is kept in the TextMesh because
                   // titles are not processed.
                   this.textoTitulo = "18- Il prete abbandona la chiesa ";
                   this.texto = formatearFrase("Dobbiamo raccogliere campioni di sangue perché gli scienziati studino l'origine dell'epidemia. ");
                   break;
           }
       }
       else if (Globals.idioma == "POR")
       {
           // Portuguese block: the last language checked. A code after it in the chain would need
           // its own branch here.
           switch (Globals.mision)
           {
               case 1:
                   this.textoTitulo = "1- A aventura começa";
                   this.texto = formatearFrase("Esta noite tenho de fazer uma boa reportagem. Espero encontrar material suficiente para gravar alguma coisa interessante. ");
                   break;
               case 2:
                   this.textoTitulo = "2- O que se passa? ";
                   this.texto = formatearFrase("Neste edifício está a acontecer qualquer coisa estranha, temos de descobrir o que é. ");
                   break;
               case 3:
                   this.textoTitulo = "3- A mulher infetada.";
                   this.texto = formatearFrase("Outros moradores podem ser contagiados. É preciso ir de andar em andar avisar toda a gente. ");
                   break;
               case 4:
                   this.textoTitulo = "4 - Bateria fraca";
                   this.texto = formatearFrase("A câmara quase não tem bateria. Precisamos de encontrar uma de substituição para continuar a filmar. ");
                   break;
               case 5:
                   this.textoTitulo = "5- O apagão";
                   this.texto = formatearFrase("Isto está a ficar interessante. Temos de filmar tudo. ");
                   break;
               case 6:
                   this.textoTitulo = "6- Hora de fugir";
                   this.texto = formatearFrase("Temos de fugir deste lugar. Isto já foi demasiado longe. ");
                   break;
               case 7:
                   this.textoTitulo = "7- Para o terraço";
                   this.texto = formatearFrase("A cave está bloqueada. Temos de fugir pelo terraço do edifício. ");
                   break;
               case 8:
                   this.textoTitulo = "8- Que raio é isto? ";
                   this.texto = formatearFrase("O incidente é mais grave do que imaginávamos. Esta mulher não parece deste mundo! ");
                   break;
               case 9:
                   this.textoTitulo = "9- Não há escapatória";
                   this.texto = formatearFrase("A nossa única opção é enfrentá-la. Se não o fizermos, irá acabar connosco. ");
                   break;
               case 10:
                   this.textoTitulo = "10 - Tudo sob controlo";
                   this.texto = formatearFrase("Temos de fazer um reconhecimento completo do edifício. Vamos percorrer todos os andares. ");
                   break;
               case 11:
                   this.textoTitulo = "11 - O mal aproxima-se";
                   this.texto = formatearFrase("Se o padre tiver razão, talvez estejamos a lutar contra algo mais assustador do que uma epidemia. ");
                   break;
               case 12:
                   this.textoTitulo = "12- Ninguém pode abandonar a festa";
                   this.texto = formatearFrase("O grupo de infetados dirige-se para as saídas do edifício. Temos de impedir que escapem. ");
                   break;
               case 13:
                   this.textoTitulo = "13- Fora de controlo";
                   this.texto = formatearFrase("Houve uma quebra no perímetro dos esgotos. Temos de fechá-lo rapidamente. ");
                   break;
               case 14:
                   this.textoTitulo = "14 - O parque de estacionamento está completo";
                   this.texto = formatearFrase("O grupo de infetados encontrou maneira de fugir pelo parque de estacionamento. Temos de detê-los imediatamente. ");
                   break;
               case 15:
                   this.textoTitulo = "15 - Volta aos esgotos";
                   this.texto = formatearFrase("Está na altura de colocar a salvo todos os civis que sobreviveram à epidemia. ");
                   break;
               case 16:
                   this.textoTitulo = "16 - Amigos que não irão regressar";
                   this.texto = formatearFrase("Muitos dos meus amigos foram infetados. Terei de eliminá-los. Eles iam querer que o fizesse. ");
                   break;
               case 18:
                   this.textoTitulo = "18 - O padre abandona a igreja";
                   this.texto = formatearFrase("Temos de recolher amostras de sangue para os cientistas estudarem a origem da epidemia. ");
                   break;
           }
       
       }
       
    }

    /// <summary>
    /// Wraps a sentence into lines by inserting " \n" before a word whose ending space would fall
    /// 23 or more characters after the line start. desplazamiento holds the index where the current
    /// line starts, and ultimoEspacio the index just after the last copied word. Example: in "We
    /// have to do a good report ", "good" ends at the space at index 20 (below 23), so it is kept.
    /// "report" ends at index 27, so a break is added and the line restarts at index 21; then 27
    /// &lt; 44 and "report " is copied onto the new line.
    /// </summary>
    public virtual String formatearFrase(String aux) {
        
        String cadena = String.Empty;
        int i2;
        int desplazamiento = 0;
        int ultimoEspacio = 0;

        // The loop runs while another space follows ultimoEspacio. Text after the final space is
        // never copied, which is why every input literal ends with a space.
        while (aux.IndexOf(" ", ultimoEspacio) != -1)
        {
            // Compares the absolute index of the next space with 23 past the start of the current
            // line, which limits each line to about 22 characters before its trailing space.
            if (aux.IndexOf(" ", ultimoEspacio) < (23 + desplazamiento))
            {
                // Copies the word character by character, from the start of the word up to but not
                // including its ending space.
                for (i2 = ultimoEspacio; i2 < aux.IndexOf(" ", ultimoEspacio); i2++)
                {
                    cadena += aux[i2];
                }
                cadena += " ";
                // Moves past the space so the next search starts at the following word.
                ultimoEspacio = aux.IndexOf(" ", ultimoEspacio) + 1;
            }
            else
            {
                // Only the break is appended here; ultimoEspacio does not move. The next pass
                // retries the same word against the new line start, so the word opens the new
                // line.
                cadena += " \n";
                // The new line is measured from the start of the word that did not fit.
                desplazamiento = ultimoEspacio;

            }
        }
        // The result keeps a space after every word, plus an extra space before each inserted
        // newline.
        return cadena;

    }

    /// <summary>
    /// Types the given text into infoStageT, one more character every 0.05 s (20 characters per
    /// second). A 90-character description takes 4.5 s. Then it runs the closing animations and
    /// hands control back to the level.
    /// </summary>
    public virtual IEnumerator escribirInfo (String texto) {
        // The typing sound starts here and is stopped only after the last character appears, so it
        // lasts as long as the typing.
        GameObject.Find("SonidoTextosPreGame").audio.Play();

        String cadena = String.Empty;

        for (int i = 0; i < texto.Length; i++)
        {
            // cadena grows by one character, and the whole prefix is assigned to the TextMesh each
            // step. The visible text is always the first i + 1 characters.
            cadena += texto[i];
            (infoStageT.GetComponent(typeof(TextMesh)) as TextMesh).text = cadena;
            yield return new WaitForSeconds(0.05f);
        }


        GameObject.Find("SonidoTextosPreGame").audio.Stop();

        // When both "Take 001" and "idle" exist, both cross-fades are started, and the later one
        // to "idle" is the clip the character settles on.
        if (personaje.animation["Take 001"])
        {
            personaje.animation.CrossFade("Take 001");
        }
        if (personaje.animation["idle"])
        {
            personaje.animation["idle"].speed = 0.2f;
            personaje.animation.CrossFade("idle");
        }
        // The closing waits add up to 7 s after typing ends: stageOUT at 1 s, the title clip at
        // 1.3 s, the info clips at 1.6 s, the camera exit at 2.1 s, planoNegro FadeOut at 6.0 s
        // and the handover at 7.0 s.
        yield return new WaitForSeconds(1f);

        stage.animation.Play("stageOUT");

        yield return new WaitForSeconds(0.3f);

        stageTitle.animation.Play("FadeIn");

        yield return new WaitForSeconds(0.3f);

        infoStage.animation.Play("FadeIn");
        infoStageT.animation.Play("FadeIn");

        yield return new WaitForSeconds(0.5f);

        // Speed 0.9 plays the camera exit slightly slower than authored. The 3.9 s wait below is
        // how long it gets before the fade.
        camara.animation["CameraPreStageOUT"].speed = 0.9f;
        camara.animation.CrossFade("CameraPreStageOUT");

        yield return new WaitForSeconds(3.9f);

        planoNegro.animation.Play("FadeOut");

        yield return new WaitForSeconds(1f);

        // The player deactivated in Start comes back only at this point, after the intro has fully
        // played.
        playerAux.SetActiveRecursively(true);
        
        (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).enabled = true;

        // Only the renderer of "Loading" is disabled. The object itself stays active.
        GameObject.Find("Loading").renderer.enabled = false;

        // Mission 8 also activates IA_ZOMBIE_TMP, which is found by name and so has to be the only
        // object with that name.
        if (Globals.mision == 8) GameObject.Find("IA_ZOMBIE_TMP").SetActiveRecursively(true);

        // Destroy takes effect at the end of the frame, so the code below still runs in this same
        // call.
        Destroy(gameObject);       //eliminamos el prestage

        /* en la mision 14 se activan los respawns de enemigos */
        if (Globals.mision == 14)
        {
            (GameObject.Find("0").GetComponent("EnemigoRespawn") as EnemigoRespawn).enabled = true;
            (GameObject.Find("1").GetComponent("EnemigoRespawn") as EnemigoRespawn).enabled = true;
            (GameObject.Find("2").GetComponent("EnemigoRespawn") as EnemigoRespawn).enabled = true;
            (GameObject.Find("3").GetComponent("EnemigoRespawn") as EnemigoRespawn).enabled = true;
            // For mission 14, the four objects named "0" to "3" get their EnemigoRespawn enabled,
            // and the Evento16 object is activated.
            GameObject.Find("Evento16").SetActiveRecursively(true);
        }


        /* check if the play wants to invert the y axis */
        if (Globals.invertirEjeY != 0)
        {
            (GameObject.Find("Player").GetComponent("MouseLook") as MouseLook).sentido = -1;
        }

    }

}
