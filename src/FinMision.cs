/*
 * Runs one mission scene from start to end. It fades the scene in, plays timed intro messages
 * through the Info object's InfoMisiones component, and watches for the win condition that
 * tipoMision selects. When the mission ends it shows a cleared or failed panel in front of the
 * main camera. Progress arrives in four ways: flags in public arrays sized in Awake, trigger
 * entry, the global kill counter polled in Update, and the public coroutines checkRescatados and
 * CheckCompleted. Both endings save statistics to PlayerPrefs, type a localized phrase into the
 * panel and then enable its buttons. Update raycasts clicks on those buttons and passes the next
 * scene name to cargarNivel, which fades out, tears down the scene roots and loads the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinMision : MonoBehaviour {
	//Panel/Pantalla que se mostrará al acabar el nivel o re-empezar
	public GameObject planoNegro;
	/// <summary>
	/// Prefab that is cloned for the end panel. Awake replaces it with the entry of
	/// finalesMisionesIdiomas that matches Globals.idioma, and keeps the inspector value when no
	/// language code matches. The clone is searched for children named Cleared, Failed, NextLevel,
	/// Restart, FondoTexto and Texto.
	/// </summary>
	public GameObject finalMision;
	/// <summary>
	/// Indexed by language in the order ALE, ENG, ESP, FRA, ITA, POR, as the switch in Awake
	/// expects. Awake sets every slot to null after picking one, so nothing may read this array
	/// later.
	/// </summary>
	public GameObject[] finalesMisionesIdiomas;
	/// <summary>
	/// Live clone of finalMision, parented to the main camera by StageClear or StageFailed.
	/// </summary>
	private GameObject aux = null;
	/// <summary>
	/// Reused by Update for each click while the end panel is up; hit receives the object struck by
	/// the ray.
	/// </summary>
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Gates two things: StageClear runs its body only while this is false, and Update reads button
	/// clicks only while it is true. StageClear sets it at once, StageFailed only after the panel
	/// and its typing coroutine have started.
	/// </summary>
	private bool panelMostrado = false;
	/// <summary>
	/// Message typed into the end panel. Start fills it with this mission's success text and
	/// StageFailed overwrites it with the infection text. It stays empty when the language or
	/// mission number matches no case.
	/// </summary>
	private string frase = "";
	/// <summary>
	/// Loop counter used only by checkRescatados; every other loop declares its own local i.
	/// </summary>
	private int i = 0;
	
	//Tipo de misión que el personaje tiene que conseguir.
	//Dependiendo del tipo habrá que vigilar unas cosas u otras
	public string tipoMision;
	public Transform[] puntosParaProteger;
	
	/// <summary>
	/// Sizes encontrados in Awake, so an array length set in the inspector is replaced by this
	/// count with every entry false. numCiviles, numZombies, numItems and numEventos size their
	/// arrays the same way.
	/// </summary>
	public int numObjetos = 0;
	public bool[] encontrados;
	
	/// <summary>
	/// checkRescatados loops up to this count while CheckCompleted loops over rescatados.Length;
	/// both agree after Awake.
	/// </summary>
	public int numCiviles = 0;
	public bool[] rescatados;
	
	/// <summary>
	/// Must already be true when the trigger is entered for a ComprobarZona mission to count as
	/// complete.
	/// </summary>
	public bool zonaComprobada = false;
	
	/// <summary>
	/// Keeps its value between calls. Only the EncontrarObjetos branch and checkRescatados set it
	/// back to false, so once ComprobarZona or LlegarADestino sets it, later trigger entries keep
	/// completing.
	/// </summary>
	private bool misionCompletada = false;
	private GameObject personaje;
	/// <summary>
	/// Real time taken in Start right after the fade-in; ActualizarGlobalsYGuardarDatos measures
	/// play time from here.
	/// </summary>
	private float tiempoInicial;
	/// <summary>
	/// Kills required in an ExterminarZombies mission, counted from zombiesAniquiladosPreMision
	/// rather than from zero.
	/// </summary>
	public int numZombies;
	public bool[] zombiesMuertos;
	public int numItems;
	public bool[] itemsRecogidos;
	public int numEventos;
	public bool[] eventosLanzados;
	/// <summary>
	/// Global kill counter as it stood in Awake, so Update counts only the kills made in this
	/// scene.
	/// </summary>
	private int zombiesAniquiladosPreMision;
	
	//Datos que usan los objetos interactuables
	public int misionActiva;
	public int[] reservaArmas;
	public string[] nombreArmas;
	public int numEnemigosRestantes;
	/// <summary>
	/// Phrase number shown when bocadilloActivo is raised.
	/// </summary>
	public int idFrase;
	/// <summary>
	/// Any value above zero makes Update show phrase idFrase on the next frame; PonerBocadilloAct
	/// then resets it to 0, so each request shows once.
	/// </summary>
	public int bocadilloActivo;
	public int velocidadTweenOn;
	public int idInvocadorCamaras;
	public VidaVble[] vidasVbles;
	
	/// <summary>
	/// Awake runs before any Start, so the arrays exist before Start, triggers or other components
	/// use them. The arrays are replaced rather than resized, so any values written into them
	/// before Awake are lost.
	/// </summary>
	public virtual void Awake () {
		encontrados = new bool[numObjetos];
		zombiesMuertos = new bool[numZombies];
		itemsRecogidos = new bool[numItems];
		eventosLanzados = new bool[numEventos];
		rescatados = new bool[numCiviles];
		// Snapshot taken before play begins; Update subtracts it from the running global count.
		zombiesAniquiladosPreMision = Globals.numZombies;
		// The case order must match the index order of finalesMisionesIdiomas; an unknown code
		// leaves finalMision unchanged.
		switch(Globals.idioma){
			case "ALE":	finalMision = finalesMisionesIdiomas[0]; break;
			case "ENG":	finalMision = finalesMisionesIdiomas[1]; break;
			case "ESP":	finalMision = finalesMisionesIdiomas[2]; break;
			case "FRA":	finalMision = finalesMisionesIdiomas[3]; break;
			case "ITA": finalMision = finalesMisionesIdiomas[4]; break;
			case "POR":	finalMision = finalesMisionesIdiomas[5]; break;
		}
		// After this loop, only finalMision still refers to the chosen panel.
		for (int i = 0; i < finalesMisionesIdiomas.Length; i++){
			finalesMisionesIdiomas[i] = null;
		}
	}
	
	// Use this for initialization
	public virtual IEnumerator Start (){
		//Controlamos la rotación del personaje
		if ((Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) && GameObject.Find("Player"))
			((MouseLook)GameObject.Find("Player").GetComponent(typeof(MouseLook))).enabled = true; 
		// Start runs as a coroutine. Player control stays off while the fade plays and comes back
		// only after it, and on non-mobile platforms the Player's MouseLook is switched on just
		// before this.
		Globals.playerControlable = false;
		
		//Controlamos el plano negro
		if(planoNegro){
			planoNegro.active = true;
			planoNegro.animation.Play("FadeIn");
			
			// Waits exactly the FadeIn clip length, so the plane is deactivated only when the fade
			// has finished.
			yield return new WaitForSeconds(planoNegro.animation["FadeIn"].clip.length);
			
			planoNegro.active = false;
		}
		

		// Joysticks are shown for every mission except 17. Both are looked up by name, and
		// GameObject.Find returns null when no active object has that name.
		if(Globals.mision!=17){
			GameObject.Find("LeftJoystick").guiTexture.enabled = true;
			GameObject.Find("RightJoystick").guiTexture.enabled = true;
		}
		
		Globals.playerControlable = true;
		// The timer starts only after control returns, so the fade-in is not counted as play time.
		tiempoInicial = Time.realtimeSinceStartup;
		// The phrase is picked here using the current mission number. StageClear shows it later,
		// after it has already incremented Globals.mision. Missions 19 to 27 use the same English
		// line in every language.
		switch (Globals.idioma){
			case "ESP":
				switch(Globals.mision){
					case 1: frase = "Bien hecho. Vayamos a investigar el edificio. ¡En marcha!  "; break;
					case 2: frase = "Esa mujer estaba fuera de sus cabales. Por suerte, has conseguido anularla.  "; break;
					case 3: frase = "Bien hecho. Ahora todos los vecinos están a salvo.  "; break;
					case 4: frase = "Bien, el reportaje podrá continuar con esta batería nueva. Hay que grabarlo todo, que se sepa ahi fuera lo que está pasando. "; break;
					case 5: frase = "La luz ha vuelto al edificio. Parece que la calma ha vuelto tras este momento angustioso, pero no hay que confiarse...  "; break;
					case 6: frase = "Los GEOS han sellado la parte trasera del taller. Parece que no hay escapatoria. "; break;
					case 7: frase = "¡Enhorabuena! Has conseguido llegar hasta el ático. ¿Qué ocultará este misterioso lugar? "; break;
					case 8: frase = "¡Bien! Parece que los conductos dan a la azotea del edificio. ¡Por fin libre! "; break;
					case 9: frase = "¿Qué ha pasado con Ángela? Lástima, estabas tán cerca de descubir el misterio del caso Medeiros...  "; break;
					case 10: frase = "Buen trabajo. El edificio parece totalmente despejado. Cuando salga de aquí le daremos una medalla. Siga así soldado. "; break;
					case 11: frase = "Definitivamente no hay salida. No hay más remedio que acatar las órdenes. Parece que no nos dejarán salir de aquí hasta que se estabilice la situación. "; break;
					case 12: frase = "Magnífica puntería soldado. Ha conseguido evitar una peligrosa brecha de seguridad. Mantengan la calma, pronto regresarán a casa. "; break;
					case 13: frase = "A través de la apertura en la pared llegará al parking del edificio. Prepárese para un recibimiento muy poco acogedor.  "; break;
					case 14: frase = "Esta vez han estado muy cerca de salir del perímetro de seguridad. Afortunadamente le tenemos a usted de nuestro lado. No baje la guardia soldado.  "; break;
					case 15: frase = "Esos chicos no saben la suerte que han tenido. Si no hubiese sido por la fuga de infectados hacia el parking habrían pertenecido a la lista de bajas tolerables. Recuerde soldado: 'Tolerancia 0 contra el enemigo' "; break;
					case 16: frase = "¡Ánimo soldado! Sabemos que es duro ver como sus compañeros se vuelven contra usted pero está haciendo un buen trabajo ahí dentro. No se venga abajo ahora.  "; break;
					case 17: frase = "Gran vuelo. Han conseguido mantener a raya a esos infectados y proteger a esos chicos. No se alejen demasiado de la zona. Parece que el edificio aún no es del todo seguro.  "; break;
					case 18: frase = "¿Hola? ¿Hay alguien ahí dentro? ... ¡Maldición! hemos perdido todo contacto con el interior. Nos ha vuelto a pasar ...  "; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated! "; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated! "; break;
				}
				break;
			case "ENG":	
				switch(Globals.mision){
					case 1: frase = "Good job! Let's continue the reconnaisance job."; break;
					case 2: frase = "This woman was absolutely crazy, but I have been able to defeat her. "; break;
					case 3: frase = "Good joob! All the neighbours are now safe in the hall. "; break;
					case 4: frase = "Good! With the new battery, we can keep on recording everything now. "; break;
					case 5: frase = "Lights are back in now. This is good news, but don't be overconfident. "; break;
					case 6: frase = "Soldiers have blocked the back door of the garage. There is no way out."; break;
					case 7: frase = "Congratulations! You have got to the last floor. What will it hide? "; break;
					case 8: frase = "Good news! These tunnels will take us to the roof of the building."; break;
					case 9: frase = "Where is Angela? You were very close to resolve the mistery around Medeiros girl. "; break;
					case 10: frase = "Good job! The building looks safe now. Go on with the mission."; break;
					case 11: frase = "There is no way out. We must keep inside until the situation is under control."; break;
					case 12: frase = "Good job! Keep on going and you will successfullly complete the mission soon."; break;
					case 13: frase = "There is a hole in the wall that will take you to the parking. "; break;
					case 14: frase = "Infected people almost hit the security perimeter. Keep your eyes open! "; break;
					case 15: frase = "These kids are now safe. But remember, don't wait to shoot anyone looking infected."; break;
					case 16: frase = "We know it's hard, but you must remain calm and complete the mission."; break;
					case 17: frase = "Good job. You have saved those kids. Don't go too far, the building is still insecure."; break;
					case 18: frase = "Hello? Is there anyone there? Shit! We have lost contact them again."; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated!"; break;
				}
				break;
			case "FRA":	
				switch(Globals.mision){
					case 1: frase = "Bien joué ! Continuons d'inspecter les lieux. "; break;
					case 2: frase = "Cette femme était complètement folle mais j'ai réussi à en finir. "; break;
					case 3: frase = "Bon travail ! Tous les voisins sont enfin à l'abri à l'entrée. "; break;
					case 4: frase = "Bien ! Avec la nouvelle batterie on pourra continuer de tout enregistrer. "; break;
					case 5: frase = "Le courant est rétabli ! Bonnes nouvelles, mais il faut toujours se méfier. "; break;
					case 6: frase = "Les soldats ont bloqué la porte arrière du garage. Il n'y a pas sortie. "; break;
					case 7: frase = "Félicitations ! Tu es arrivée au dernier étage. Qu'est-ce qui s'y cache ? "; break;
					case 8: frase = "Bonnes nouvelles ! Ces tunnels nous mèneront au toit du bâtiment. "; break;
					case 9: frase = "Où se trouve Angela ? Tu étais sur le point de découvrir le mystère de la fille de Medeiros. "; break;
					case 10: frase = "Bien joué ! Le bâtiment semble sûr. Poursuis la mission. "; break;
					case 11: frase = "Il n'y a pas de sortie. Nous devons rester ici jusqu'à ce que la situation soit sous contrôle. "; break;
					case 12: frase = "Bon travail ! Continue comme çà et tu accompliras bientôt la mission. "; break;
					case 13: frase = "Le mur a un trou qui débouche sur le parking. "; break;
					case 14: frase = "Les infectés sont sur le point de franchir le périmètre de sécurité. Garde les yeux bien ouverts ! "; break;
					case 15: frase = "Les enfants sont à l'abri mais n'hésites pas à tirer sur tous ceux qui semblent infectés. "; break;
					case 16: frase = "Nous savons que c'est dur, mais tu dois garder le calme et accomplir la mission. "; break;
					case 17: frase = "Bon travail ! Tu as sauvé ces enfants. Ne t'éloignes pas trop, le bâtiment n'est pas encore sûr. "; break;
					case 18: frase = "Eh oh ! Il y a quelqu'un ? Merde ! Je crois qu'on a encore perdu le contact. "; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated!"; break;
				}
				break;
			case "ALE":	
				switch(Globals.mision){
					case 1: frase = "Gute Arbeit! Lasst uns die Erkundung des Bereichs fortsetzen. "; break;
					case 2: frase = "Die Frau war total außer sich, aber ich konnte sie fertig machen. "; break;
					case 3: frase = "Gute Arbeit! Alle Nachbarn sind schon gerettet und stehen an der Pforte. "; break;
					case 4: frase = "Prima! Mit der neuen Batterie können wir alles weiter aufnehmen. "; break;
					case 5: frase = "Der Strom ist wieder da! Das sind zwar gute Nachrichten, aber darauf sollten wir uns nicht verlassen. "; break;
					case 6: frase = "Die Soldaten haben die Hintertür der Garage versperrt, es gibt keinen Ausgang. "; break;
					case 7: frase = "Glückwunsch! Du hast es bis auf die letzte Etage geschafft. Was ist hier versteckt? "; break;
					case 8: frase = "Gute Neuigkeiten! Diese Tunnel führen uns auf die Dachterrasse des Gebäudes. "; break;
					case 9: frase = "Wo ist Angela? Beinahe hättest du das Geheimnis des Medeiros Mädchens entdeckt. "; break;
					case 10: frase = "Gute Arbeit! Das Gebäude scheint sicher zu sein. Mach weiter so. "; break;
					case 11: frase = "Es gibt keinen Ausgang. Wir müssen hier drin bleiben, bis die Lage unter Kontrolle ist. "; break;
					case 12: frase = "Gute Arbeit! Mach weiter so, dann hast du die Aufgabe schnell erledigt. "; break;
					case 13: frase = "In Wand ist ein Loch, das zum Parkhaus führt. "; break;
					case 14: frase = "Die Infizierten haben fast den Schutzkreis durchdrungen. Halt die Augen offen! "; break;
					case 15: frase = "Die Kinder sind in Sicherheit, aber denk daran: Zögere nicht, auf jeden zu schießen, der infiziert aussieht. "; break;
					case 16: frase = "Wir wissen, dass es schwer ist, aber du musst die Ruhe bewahren und die Aufgabe abschließen. !"; break;
					case 17: frase = "Gute Arbeit! Du hast diese Kinder gerettet. Bleib in der Nähe, das Gebäude ist noch nicht sicher. "; break;
					case 18: frase = "Hallo? Ist da jemand? Scheiße! Wir aber anscheinend schon wieder den Kontakt verloren. "; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated!"; break;
				}
				break;
			case "ITA":	
				switch(Globals.mision){
					case 1: frase = "Buon lavoro! Continuiamo con la ricognizione della zona. "; break;
					case 2: frase = "La donna era completamente impazzita, ma sono riuscita a sbarazzarmi di lei. "; break;
					case 3: frase = "Buon lavoro! Tutti i vicini sono già in salvo nell'atrio. "; break;
					case 4: frase = "Bene, con la nuova batteria potremo continuare a riprendere tutto. "; break;
					case 5: frase = "La luce è tornata! Buone notizie, ma non fidiamoci troppo. "; break;
					case 6: frase = "I soldati hanno bloccato la porta sul retro del garage, non c'è uscita. "; break;
					case 7: frase = "Complimenti! Sei riuscito ad arrivare all'ultimo piano. Cosa si nasconde qui? "; break;
					case 8: frase = "Buone notizie! Questi tunnel ci porteranno alla terrazza dell'edificio. "; break;
					case 9: frase = "Dov'è Angela? Sei stato sul punto di scoprire il mistero della ragazza di Medeiros. "; break;
					case 10: frase = "Buon lavoro! L'edificio sembra sicuro. Continua la missione. "; break;
					case 11: frase = "Non c'è uscita. Dobbiamo rimanere qui dentro finché la situazione non sarà sotto controllo. "; break;
					case 12: frase = "Buon lavoro! Continua così e compirai rapidamente la missione. "; break;
					case 13: frase = "C'è un buco nella parete che porta al parcheggio. "; break;
					case 14: frase = "Gli infettati stanno per superare il perimetro di sicurezza. Tieni gli occhi ben aperti! "; break;
					case 15: frase = "I bambini sono al sicuro, ma ricorda, non pensare due volte a sparare a qualsiasi persona ti sembri infetta. "; break;
					case 16: frase = "Sappiamo che è duro ma devi mantenere la calma e compiere la missione. "; break;
					case 17: frase = "Buon lavoro! Hai salvato questi bambini. Non andare molto lontano. L'edificio non è ancora sicuro. "; break;
					case 18: frase = "Pronto? C'è qualcuno lì? Merda! Sembra che abbiamo di nuovo perso il contatto. "; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated!"; break;
				}
				break;
			case "POR":	
				switch(Globals.mision){
					case 1: frase = "Bom trabalho! Continuemos com o reconhecimento da área "; break;
					case 2: frase = "A mulher estava totalmente louca, mas consegui acabar com ela "; break;
					case 3: frase = "Bom trabalho! Todos os vizinhos estão já a salvo e na entrada "; break;
					case 4: frase = "Boa! Com a nova bateria poderemos continuar a gravar tudo "; break;
					case 5: frase = "A luz voltou! Boa noticia, mas não nos fiemos. "; break;
					case 6: frase = "Os soldados bloquearam a porta traseira da garagem, não há saída. "; break;
					case 7: frase = "Parabéns! Conseguiste chegar ao último andar. O que é que se esconde aqui? "; break;
					case 8: frase = "Boas notícias! Estes túneis irão levar-nos para o terraço do edifício "; break;
					case 9: frase = "Onde está a Angela? Estiveste muito perto de descobrir o mistério em volta da rapariga de Medeiros "; break;
					case 10: frase = "Bom trabalho! O edifício parece seguro. Continua com a missão. "; break;
					case 11: frase = "Não há saída. Devemos ficar aqui dentro até que a situação esteja sob controlo "; break;
					case 12: frase = "Bom trabalho! Continua a avançar assim e irás completar a missão rapidamente. "; break;
					case 13: frase = "Há um orifício na parede que leva para o parque de estacionamento "; break;
					case 14: frase = "Os infetados estão quase a ultrapassar o perímetro de segurança. Mantém os olhos abertos "; break;
					case 15: frase = "As crianças estão seguras, mas lembra-te, não penses duas vezes em disparar contra qualquer um que te pareça infetado. "; break;
					case 16: frase = "Sabemos que é duro, mas deves manter a calma e completar a missão "; break;
					case 17: frase = "Bom trabalho! Salvaste essas crianças. Não vás muito longe, o edifício ainda não é seguro "; break;
					case 18: frase = "Alô? Está alguém aí? Merda! Parece que voltámos a perder o contacto "; break;
					case 19: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 20: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 21: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 22: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 23: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 24: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 25: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 26: frase = "Congratulations. All the zombies \n are exterminated!"; break;
					case 27: frase = "Congratulations. All the zombies \n are exterminated!"; break;
				}
				break;
		}
	
	
		// Info is looked up once and each pintarFrase call checks it for null. The scene name
		// picks the intro sequence, and the waits stagger it: Mision1-ParqueBomberos shows phrase
		// -3 at 2 s, -2 at 7 s and -1 at 12 s.
		GameObject info = GameObject.Find("Info");
		switch (Globals.escenaCargada){
			case "Mision1-ParqueBomberos":
				yield return new WaitForSeconds(2);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, -3,true);
				yield return new WaitForSeconds(5);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, -2,true);
				yield return new WaitForSeconds(5);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, -1,false);
				break;
			// The waits add up: phrase 10 appears at 1 s, 11 at 7 s, 12 at 13 s, 13 at 19 s, 14 at
			// 27 s, 15 at 33 s and 16 at 40 s, and the coroutine ends 5 s after that.
			case "Mision2":{
					yield return new WaitForSeconds(1);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 10,true);
					yield return new WaitForSeconds(6);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 11,true);
					yield return new WaitForSeconds(6);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 12,true);
					yield return new WaitForSeconds(6);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 13,true);
					yield return new WaitForSeconds(8);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 14,true);
					yield return new WaitForSeconds(6);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 15,true);
					yield return new WaitForSeconds(7);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 16, false);
					yield return new WaitForSeconds(5);
				}
				break;
			case "Mision8-PisoMedeiros":{
					yield return new WaitForSeconds(0.5f);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 95, false);
				}
				break;	
			case "Mision9-Azotea":{
					yield return new WaitForSeconds(0.5f);
					print("PINTA1");
					if(info)
						((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 96, false);
				}
				break;	
			// Four phrases two seconds apart: 213 at 2 s, 214 at 4 s, 215 at 6 s and 216 at 8 s.
			case "Mision10":
				yield return new WaitForSeconds(2);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 213,true);
				yield return new WaitForSeconds(2);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 214,false);
				yield return new WaitForSeconds(2);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 215, false);
				yield return new WaitForSeconds(2);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 216, false);
				break;
			case "aunsindefinir":
				yield return new WaitForSeconds(15);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 66, false);
				break;
			// From here on the scenes issue their phrases in the same frame, with no wait between
			// the calls.
			case "Mision12-Rellano":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 220, false);
				break;
			case "Mision13-Rellano":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 120,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 121,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 122, false);
				break;
			case "Mision14-ParkingPiso1":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 130,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 131,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 132, false);
				break;
			case "Mision15-Alcantarillas":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 140,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 141,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 142, false);
				break;
			case "Mision16-Taller":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 150,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 151,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 152, false);
				break;
			case "Mision18-PisoMedeiros":
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 170,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 171,true);
				if(info)
					((InfoMisiones)info.GetComponent(typeof(InfoMisiones))).pintarFrase(null, 172, false);
				break;
			// Control was already turned on above in this same frame, so an unlisted scene simply
			// gets no intro messages.
			default:
				Globals.playerControlable = true;
				break;
		}
		
	}
	
	/// <summary>
	/// Adds the rounded seconds since tiempoInicial to the running total and stores the statistics.
	/// For example, if tiempoInicial is 12.2 and the clock reads 250.9, the difference of 238.7
	/// adds 239. StageClear and StageFailed both call this.
	/// </summary>
	public virtual void ActualizarGlobalsYGuardarDatos(){
		Globals.tiempoTotal += Mathf.RoundToInt(Time.realtimeSinceStartup - tiempoInicial);
		PlayerPrefs.SetInt("tiempoTotal", Globals.tiempoTotal);
		PlayerPrefs.SetInt("numZombies", Globals.numZombies);
		PlayerPrefs.SetInt("numDisparosCabeza", Globals.numDisparosCabeza);
		PlayerPrefs.SetInt("numVecesMuerto", Globals.numVecesMuerto);
		PlayerPrefs.SetInt("civilesRescatados", Globals.civilesRescatados);
		// Saves Globals.mision as it stands. StageClear increments it first, so a cleared mission
		// saves the next number, while StageFailed saves the current one.
		PlayerPrefs.SetInt("mision", Globals.mision);
	}


	/// <summary>
	/// Sets misionCompletada to whether every rescatados entry up to numCiviles is true; with
	/// numCiviles 0 that counts as done. If not all are rescued, it shows phrase 42 after 0.85 s.
	/// </summary>
	public virtual IEnumerator checkRescatados(){
		misionCompletada = true;
		for(i = 0; i < numCiviles; i++)
			if(!rescatados[i])
				misionCompletada = false;
		if(misionCompletada){
			// For ordinary rescue missions it waits 1 s, hides the HUD and joysticks, blocks
			// control, waits 1 s more and then starts StageClear.
			if(tipoMision != "RescateYSalida"){
				yield return new WaitForSeconds(1);
				if(GameObject.Find("HUD"))
					GameObject.Find("HUD").SetActiveRecursively(false);
				GameObject.Find("Dual Joysticks").SetActiveRecursively(false);
				Globals.playerControlable = false;
				print (Time.timeSinceLevelLoad);
				yield return new WaitForSeconds(1);
				
				StartCoroutine(StageClear());
			}
			else{
				// For a rescue-then-leave mission it shows phrase 149 and switches to
				// LlegarADestino, so the next trigger entry completes the mission.
				yield return new WaitForSeconds(0.85f);
				((InfoMisiones)GameObject.Find("Info").GetComponent(typeof(InfoMisiones))).pintarFrase(null, 149, false);
				tipoMision = "LlegarADestino";
			}
		}
		else{
			yield return new WaitForSeconds(0.85f);
			((InfoMisiones)GameObject.Find("Info").GetComponent(typeof(InfoMisiones))).pintarFrase(null, 42, false);
		}
	}
	
	//Muestra la frase idFrase en el panel de información
	public virtual void PonerBocadilloAct(bool activo){
		// Called with false, it shows nothing but still clears the request.
		if(activo)
			((InfoMisiones)GameObject.Find("Info").GetComponent(typeof(InfoMisiones))).pintarFrase(null, idFrase, false);
		bocadilloActivo = 0;
	}
	
	//Si ya está todo encontrado, recogido y rescatado, la misión se completa
	public virtual IEnumerator CheckCompleted(){
		// Completion needs every entry of encontrados, itemsRecogidos and rescatados to be true,
		// and an empty array counts as done. With 2 objects, 0 items and 1 civilian, both
		// encontrados entries and rescatados[0] must be true. It never waits; yield break only
		// makes it a coroutine.
		bool completada = true;
		for(int i = 0; i < encontrados.Length; i++)
			if(!encontrados[i])
				completada = false;
		for(int i = 0; i < itemsRecogidos.Length; i++)
			if(!itemsRecogidos[i])
				completada = false;
		for(int i = 0; i < rescatados.Length; i++)
			if(!rescatados[i])
				completada = false;
		if(completada)
			StartCoroutine(StageClear());
		yield break;
	}
	
	/// <summary>
	/// Runs as a coroutine when the trigger is entered, deciding completion by tipoMision and then
	/// either ending the mission or giving a hint.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(){
		switch (tipoMision){
			case "EncontrarObjetos": //Misión de rebuscar entre objetos para encontrarlos
				misionCompletada = true;
				for(var i = 0; i < encontrados.Length; i++)
					if(!encontrados[i])
						misionCompletada = false;
				// This if controls only the 8-second wait. In most scenes a completed search
				// pauses before clearing, while the listed scenes, and any whose name contains
				// Mision8 or Mision18, clear at once.
				if(misionCompletada)
					if(Globals.escenaCargada != "Mision1-ParqueBomberos" && Globals.escenaCargada != "Mision5-Taller" && Globals.escenaCargada != "Mision7-Rellano" && !Globals.escenaCargada.Contains("Mision8")  && !Globals.escenaCargada.Contains("Mision18"))
						yield return new WaitForSeconds(8);			
				break;
			// Intro scenes take control away and jump to the loading scene for the current mission
			// number.
			case "Intro":
				Globals.playerControlable = false;
				if(Globals.escenaCargada == "Mision2")
   					StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
				if(Globals.escenaCargada == "Mision10")
					if(!Globals.modoDemo)
   						StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
					else{
						// In demo mode Mision10 skips ahead to mission 13 before loading.
						Globals.mision = 13;
						StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
					}
				break;
			case "ComprobarZona": //Misión de inspección de la zona indicada
				if(zonaComprobada){
					// Mission 11 holds for 8 s after the zone check before completing.
					if(Globals.mision == 11)
						yield return new WaitForSeconds(8);
					misionCompletada = true;
				}
				break;
			case "LlegarADestino": //Misión simple en la que se ha de llegar a un destino
				misionCompletada = true;
				break;
		}
		// Mission 18 ends differently from the others. It fades out, unlocks a difficulty level
		// and loads FINALMUNDO2 directly, without cargarNivel's teardown, and never shows the
		// cleared panel.
		if(misionCompletada)
			if(Globals.mision == 18){
				Globals.playerControlable = false;
				planoNegro.active = true;
				planoNegro.animation.Play("FadeOut");
				// The unlock counter is raised and written to PlayerPrefs straight away, so it is
				// kept even if the level load is interrupted.
				Globals.dificultadDesbloqueada++;
				PlayerPrefs.SetInt("dificultadDesbloqueada", Globals.dificultadDesbloqueada);
				yield return new WaitForSeconds(1);
				GameObject.Find("First Person Controls").SetActiveRecursively(false);
				Destroy(GameObject.Find("Dual Joysticks"));
				// The name is recorded before loading, so scripts in the next scene read the new
				// value.
				Globals.escenaCargada = "FINALMUNDO2";
				Application.LoadLevel("FINALMUNDO2");	
			}
			else
				StartCoroutine(StageClear());
		else{
	 	 	// On an incomplete entry, only mission 1 reacts, with phrase 5 attached to the
	 	 	// Bombero3 character.
	 	 	switch(Globals.mision){
				case 1:{
					personaje = GameObject.Find("Bombero3");
					((InfoMisiones)GameObject.Find("Info").GetComponent(typeof(InfoMisiones))).pintarFrase(personaje, 5, false);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Shows the mission-cleared panel once. It fades to black, saves progress with the next
	/// mission number, locks input and hides the HUD. Then it clones the panel in front of the
	/// camera, fades back in, animates the pieces in and types frase.
	/// </summary>
	public virtual IEnumerator StageClear(){
		if(!panelMostrado){
			panelMostrado = true;
			Globals.finPartida = true;
			planoNegro.active = true;
			planoNegro.animation.Play("FadeOut");
			//Esperar a que el plano negro se apague por completo
			yield return new WaitForSeconds(1);
			//Actualizar las variables globales, para tener la información actualizada
			Globals.mision++;
			ActualizarGlobalsYGuardarDatos();
			
			//Bloquear el control del personaje
			if(GameObject.Find("Player"))
	 	 		((MouseLook)GameObject.Find("Player").GetComponent("MouseLook")).enabled= false;
			Globals.playerControlable = false;
			if(GameObject.Find("HUD"))
				GameObject.Find("HUD").SetActiveRecursively(false);
			if(GameObject.Find("Dual Joysticks"))
				GameObject.Find("Dual Joysticks").SetActiveRecursively(false);

			print (Time.timeSinceLevelLoad);

			Debug.Log("Instanciamos el panel");
			// The clone starts at the prefab's pose; its parent and local pose are set a few lines
			// below.
			aux = (GameObject)Instantiate(finalMision, finalMision.transform.position, finalMision.transform.rotation);
			
			// Removing Failed and Restart leaves the cleared layout; StageFailed removes the
			// opposite pair.
			Destroy(aux.transform.Find("Failed").gameObject);
			Destroy(aux.transform.Find("Restart").gameObject);
			
			Debug.Log("Emparentamos el panel");
			// Parenting the panel to Camera.main with a fixed local pose 0.02 units ahead keeps it
			// in view wherever the camera is.
			aux.transform.parent = Camera.main.transform;
			
			Debug.Log("Colocamos el panel");
			aux.transform.localPosition = new Vector3(0,0,0.02f);
			aux.transform.localEulerAngles = new Vector3(90,180,0);
			
			aux.audio.Play();

			//mostrar los menus
			yield return new WaitForSeconds(0.3f);
			
			planoNegro.animation.Play("FadeIn");
			
			//esperar a que se vea el plano del todo
			
			yield return new WaitForSeconds(1);
			
			// Plays the entrance animation 20% faster than authored.
			aux.transform.Find("Cleared").gameObject.animation["clearedFailedIN"].speed = 1.2f;
			aux.transform.Find("Cleared").gameObject.animation.Play("clearedFailedIN");
			
			yield return new WaitForSeconds(0.4f);
			aux.transform.Find("FondoTexto").gameObject.animation.Play("clearedFailed2IN");
			yield return new WaitForSeconds(1);
			// The text is wrapped by formatearFrase and typed with misionSuperada true, which
			// later brings in NextLevel rather than Restart.
			StartCoroutine(escribirInfo(aux.transform.Find("Texto").gameObject, formatearFrase(frase), true));
			
			// In Mision17-Azotea the first-person controls are detached from their parent and
			// moved to the world origin.
			if(Globals.escenaCargada == "Mision17-Azotea"){
				GameObject.Find("First Person Controls").transform.parent = null;
				GameObject.Find("First Person Controls").transform.position = Vector3.zero;
			}
		
			// Disables this object's collider so the trigger cannot start another ending.
			collider.enabled = false;

		}
	}



	/// <summary>
	/// Shows the failure panel. It saves statistics without changing the mission number, locks
	/// control, clones the panel without Cleared and NextLevel, and types a localized infection
	/// message. Restart then reloads the same mission.
	/// </summary>
	public virtual IEnumerator StageFailed(){
		ActualizarGlobalsYGuardarDatos();
		Globals.finPartida = true;
		Globals.playerControlable = false;
		
		planoNegro.active = true;
		planoNegro.animation.Play("FadeOut");
		//Esperar a que el plano negro se apague por completo
		yield return new WaitForSeconds(1);
		
		//Desactivar toda la información del HUD
		if(GameObject.Find("HUD"))
			GameObject.Find("HUD").SetActiveRecursively(false);
		if(GameObject.Find("Dual Joysticks"))
			GameObject.Find("Dual Joysticks").SetActiveRecursively(false);
		
		print (Time.timeSinceLevelLoad);
		
		aux = (GameObject)Instantiate(finalMision, finalMision.transform.position, finalMision.transform.rotation);
		
		Destroy(aux.transform.Find("Cleared").gameObject);
		Destroy(aux.transform.Find("NextLevel").gameObject);
		
		aux.transform.parent = Camera.main.transform;
		aux.transform.localPosition = new Vector3(0,0,0.02f);
		aux.transform.localEulerAngles = new Vector3(90,180,0);
		
		//mostrar los menus
		yield return new WaitForSeconds(0.3f);
		
		planoNegro.animation.Play("FadeIn");
		
		//esperar a que se vea el plano del todo
		yield return new WaitForSeconds(1);
		
		aux.transform.Find("Failed").gameObject.animation["clearedFailedIN"].speed = 1.2f;

		aux.transform.Find("Failed").gameObject.animation.Play("clearedFailedIN");
		
		yield return new WaitForSeconds(0.4f);
		aux.transform.Find("FondoTexto").gameObject.animation.Play("clearedFailed2IN");
		yield return new WaitForSeconds(1);
		
		// The phrase is chosen by language only; an unknown code keeps the success phrase from
		// Start.
		switch(Globals.idioma){
			case "ALE":	frase = "Sie wurden infiziert! "; break;
			case "ESP": frase = "¡Has sido infectado! "; break;
			case "ENG":	frase = "You have been infected! "; break;
			case "FRA":	frase = "Vous avez été infecté! "; break;
			case "ITA":	frase = "Siete stati infettati! "; break;
			case "POR":	frase = "Você foi infectado! "; break;
		}
		StartCoroutine(escribirInfo(aux.transform.Find("Texto").gameObject, formatearFrase(frase), false));
		// Set only after the typing coroutine has started; the buttons stay unclickable until
		// escribirInfo enables their colliders.
		panelMostrado = true;
	}
	
	/// <summary>
	/// Each frame it handles end-panel clicks, checks the extermination goal and delivers pending
	/// speech requests.
	/// </summary>
	public virtual void Update(){
			if(panelMostrado && Input.GetMouseButtonDown(0)){
				GameObject cameraLanzadora;
				// The intro camera and the Mision17-Azotea scene cast from the object named
				// CameraDelHud; every other scene casts from the main camera.
				if(Camera.main.transform.name == "Main CameraINTRO" || Globals.escenaCargada == "Mision17-Azotea")
					cameraLanzadora = GameObject.Find("CameraDelHud");
				else
					cameraLanzadora = Camera.main.gameObject;
					
				ray = cameraLanzadora.camera.ScreenPointToRay(Input.mousePosition);
					
				
				Debug.Log ("TIRO RAYCAST desde : " + cameraLanzadora.transform.name);
				if(Physics.Raycast (ray, out hit)) {
					Debug.Log ("COLISIONA CON "+ hit.transform.name + "CON: " + Globals.mision);
					// Buttons are recognized by the name of the transform the ray hits.
					switch(hit.transform.name){
						// Routing uses the already incremented mission number. Clearing mission 1
						// gives 2, which loads Mision2 directly; clearing mission 4 gives 5, which
						// loads EscenaVacia5; a value of 19 loads Creditos.
						case "NextLevel":
							if(!Globals.modoDemo){
								Debug.Log ("CARGANDO SIGUIENTE NIVEL");
								if(Globals.mision!=19){
									if(Globals.mision != 2 && Globals.mision!=10){
										Debug.Log ("CARGANDO EscenaVacia");
										StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
									}
									else{
										Debug.Log ("CARGANDO Mision: " + Globals.mision);
										StartCoroutine(cargarNivel("Mision" + Globals.mision));
									}
								}
								else{
									StartCoroutine(cargarNivel("Creditos"));
								}
							}
							else{
								// Demo mode remaps the number before loading: 8 or 9 becomes 5, 6
								// or 7 becomes 9, and 10 loads Mision10. The remapped values never
								// match a later test, so at most one load starts.
								if(Globals.mision == 8 || Globals.mision==9){
									Globals.mision = 5;
									StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
								}
								if(Globals.mision == 6 || Globals.mision==7){
									Globals.mision = 9;
									StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
								}
								if(Globals.mision == 10)
									StartCoroutine(cargarNivel("Mision" + Globals.mision));
							}
							break;
						case "Restart":
 	 	 	 	 	 	// StageFailed leaves Globals.mision unchanged, so this reloads the same
 	 	 	 	 	 	// mission.
 	 	 	 	 	 	StartCoroutine(cargarNivel("EscenaVacia" + Globals.mision));
							break;
						case "ToMainMenu":
							StartCoroutine(cargarNivel("EscenaTransicionAMenu"));
							break;
					}
				}
			}
		
		
		
		
		// Counts only kills made since Awake. If the global counter was 120 at Awake and
		// numZombies is 15, this fires when the counter reaches 135. Changing tipoMision stops it
		// from firing again.
		if(tipoMision == "ExterminarZombies" && (Globals.numZombies - zombiesAniquiladosPreMision) == numZombies){
			StartCoroutine(StageClear());
			tipoMision = "MISIONCOMPLETA";
		}
		
		if(bocadilloActivo > 0)
			PonerBocadilloAct(true);
	}
	
	/// <summary>
	/// Fades out, waits the FadeOut clip length, destroys the named scene roots, frees unused
	/// assets and then loads the level.
	/// </summary>
	public virtual IEnumerator cargarNivel(string nivel){
		// WaitForSeconds runs on scaled time, so the time scale is reset to 1 to let the fade wait
		// finish even if the game was paused.
		Time.timeScale = 1;
		Debug.LogWarning("PRECARGANDO:::" + nivel);
		
		planoNegro.gameObject.active = true;
		planoNegro.renderer.enabled = true;
		planoNegro.animation.Play("FadeOut");
		yield return new WaitForSeconds(planoNegro.animation["FadeOut"].clip.length);
		// Find returns one object per call, so the two calls remove up to two objects named
		// Escenario.
		DestroyImmediate(GameObject.Find("Escenario"));
		DestroyImmediate(GameObject.Find("Escenario"));
		DestroyImmediate(GameObject.Find("Colliders"));
		if(GameObject.Find("Enemigos"))
			DestroyImmediate(GameObject.Find("Enemigos"));
		if(GameObject.Find("Personajes"))
			DestroyImmediate(GameObject.Find("Personajes"));
		if(GameObject.Find("Items"))
			DestroyImmediate(GameObject.Find("Items"));
		if(GameObject.Find("Eventos"))
			DestroyImmediate(GameObject.Find("Eventos"));
		DestroyImmediate(GameObject.Find("FIN"));
		
		DestroyImmediate(GameObject.Find("Dual Joysticks"));
		DestroyImmediate(GameObject.Find("First Person Controls"));

		// Runs after the roots are destroyed, so their assets are no longer referenced when unused
		// assets are unloaded and the collector runs.
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
		Debug.LogWarning("CARGANDO:::" + nivel);
		// Recorded before LoadLevel, so the next scene's Start and OnLevelWasLoaded read the new
		// name.
		Globals.escenaCargada = nivel;
		Application.LoadLevel(nivel);
		
	}
	
	public virtual void OnLevelWasLoaded(){
		// Hides the Loading object's renderer in every scene except EscenaTransicion.
		if(Globals.escenaCargada != "EscenaTransicion")
			if(GameObject.Find("Loading"))
				GameObject.Find("Loading").renderer.enabled = false;
	}
	
	/// <summary>
	/// Wraps text into lines of about 33 characters by inserting a space and a newline before the
	/// first word whose following space falls at or beyond column 33 of the current line. For "Good
	/// job! Let's continue the reconnaisance job." the space after "reconnaisance" sits at index
	/// 42, which is at least 29 + 33 is not, but it is past 33 on the first line, so the result is
	/// "Good job! Let's continue the  \nreconnaisance job.". Text after the last space is appended
	/// unchanged.
	/// </summary>
	public virtual string formatearFrase(string aux){
		string cadena = string.Empty;
		int inicioLinea = 0;
		
		int j = 0;
		while(aux.IndexOf(" ", j) != -1)
			if(aux.IndexOf(" ", j) < 33 + inicioLinea){
				for (int i = j; i < aux.IndexOf(" ", j); i++)
	 	 	 	  	cadena += aux[i];
				cadena += " ";
				j = aux.IndexOf(" ", j)+1;
			}
			else{
				cadena += " \n";
				inicioLinea = j;
			}
		cadena += aux.Substring(j);
		
		return cadena;
	}
	
	/// <summary>
	/// Types texto into the TextMesh one character every 0.05 s while the SonidoTextos audio plays,
	/// so 60 characters take about 3 s. Then it brings in NextLevel or Restart together with
	/// ToMainMenu.
	/// </summary>
	public virtual IEnumerator escribirInfo(GameObject objeto, string texto, bool misionSuperada){
		GameObject.Find("SonidoTextos").audio.Play();
		string cadena = string.Empty;
		for(int i = 0; i<texto.Length; i++){
			cadena += texto[i];
			((TextMesh)objeto.GetComponent(typeof(TextMesh))).text = cadena;
			yield return new WaitForSeconds(0.05f);
		}
		GameObject.Find("SonidoTextos").audio.Stop();
		//Mover el botón hacia el centro.
		
		if(misionSuperada)
			GameObject.Find("NextLevel").animation.Play("nextIN");
		else
			GameObject.Find("Restart").animation.Play("restartIN");
		GameObject.Find("ToMainMenu").animation.Play("exitIN");
		// Waits for the exitIN animation to end before the buttons are made clickable.
		yield return new WaitForSeconds(GameObject.Find("ToMainMenu").animation["exitIN"].length);
	
		//Hacer visibles los botones
		
		if(misionSuperada){
			GameObject.Find("NextLevel").animation.Play("BrilloTextosMenu");
			// Enabling the colliders is what lets Update's raycast hit the buttons; until this
			// point clicks hit nothing.
			GameObject.Find("NextLevel").collider.enabled = true;
		}
		else{
			GameObject.Find("Restart").animation.Play("BrilloTextosMenu");
			GameObject.Find("Restart").collider.enabled = true;
		}
		
		GameObject.Find("ToMainMenu").animation.Play("BrilloTextosMenu");
		GameObject.Find("ToMainMenu").collider.enabled = true;
	}
	
}
