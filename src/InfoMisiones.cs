/*
 * Shows numbered phrases one character at a time in an on-screen text panel, picking the wording
 * from the global language and a phrase index, and gives control back to the player when a
 * sequence ends. A caller invokes pintarFrase, which starts the pintarFraseYDesaparecer coroutine.
 * Only one coroutine types at a time, guarded by escribiendoTexto; a call that finds the panel
 * busy polls until it is free and then restarts itself through pintarTrasEsperar. The typing
 * coroutine gets its text from seleccionaFrase, which looks the index up in a per-language switch
 * and passes the result through formatearFrase to insert line breaks. Chained phrases (continua
 * true) keep the panel open through textoContinuado, and only the phrase that ends a chain closes
 * the panel and sets Globals.playerControlable; some radio phrases also start SonidosRadio.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Scene component that owns the info panel, its typing sound and the optional fade used to remove
/// a speaker. All of its timing is done with coroutines started on this component, so they run only
/// while this component's GameObject is active. The inspector must supply panelInfo, textoInfo and
/// planoNegro, because the typing coroutine uses the first two on every phrase and the third
/// whenever a speaker is removed.
/// </summary>
[Serializable]
public class InfoMisiones : MonoBehaviour
{
	/// <summary>
	/// Object whose animation component plays panelInfoON when a new sequence of phrases begins and
	/// panelInfoOFF when a phrase ends with continua false. Between chained phrases it is not
	/// touched at all, so it stays in whatever state panelInfoON left it.
	/// </summary>
	public GameObject panelInfo;
	/// <summary>
	/// Must carry both a TextMesh, whose text is replaced by a growing prefix of the phrase while
	/// typing, and a renderer, whose material alpha is forced to 1 before each phrase is typed.
	/// </summary>
	public GameObject textoInfo;
	/// <summary>
	/// Stays inactive except during the removal sequence at the end of a phrase started with
	/// desaparecer true. It is activated, runs FadeOut, waits, runs FadeIn and is deactivated
	/// again, about two seconds in total.
	/// </summary>
	public GameObject planoNegro;
	/// <summary>
	/// Index for the typing loop, held as a field rather than a local. Only one coroutine runs that
	/// loop at a time because of escribiendoTexto, so two loops never advance it together;
	/// formatearFrase declares its own local i that hides this field and leaves it untouched.
	/// </summary>
	private int i;
	/// <summary>
	/// True from the moment a coroutine takes the panel until 0.7 s after its FadeIn clip starts. A
	/// call that finds it true does not type; it polls every 0.5 s and then restarts itself, so
	/// this single flag puts all phrases through the one text panel one after another.
	/// </summary>
	private bool escribiendoTexto = false;
	/// <summary>
	/// Set when the last finished phrase had continua true, meaning the panel was never closed. The
	/// next phrase then skips panelInfoON; any phrase that finishes with continua false clears it,
	/// so the one after that opens the panel again.
	/// </summary>
	private bool textoContinuado = false;

	/// <summary>
	/// Start has no body; the component does nothing until a caller asks for a phrase.
	/// </summary>
	public virtual void Start()
	{
	}

	/// <summary>
	/// Entry point for a spoken phrase. If personaje is given it plays hablar while the text types;
	/// continua true keeps the panel open and that animation running for a following phrase.
	/// desaparecer is passed as false, so this overload never removes the speaker. The method
	/// returns at once and the phrase appears over the next few seconds.
	/// </summary>
	public virtual void pintarFrase(GameObject personaje, int numFrase, bool continua)
	{
		StartCoroutine(pintarFraseYDesaparecer(personaje, numFrase, continua, false));
	}

	/// <summary>
	/// Narration with no speaker. Passing null skips both CrossFade calls, since Unity's if
	/// (personaje) test is false for null, and continua false means the phrase closes the panel and
	/// returns control to the player when it ends.
	/// </summary>
	public virtual void pintarFrase(int numFrase)
	{
		pintarFrase(null, numFrase, false);
	}

	/// <summary>
	/// Shows one phrase and, if desaparecer is true, fades through planoNegro and destroys the
	/// speaker. For a formatted phrase of n characters the flag stays set for 0.8 s of lead-in, n ×
	/// 0.05 s of typing, a 1 s hold and 0.7 s after FadeIn. The English case 82 text becomes 51
	/// characters after wrapping, so typing takes 2.55 s and the flag is held 0.8 + 2.55 + 1 + 0.7
	/// = 5.05 s. If the flag is already set, the coroutine waits and restarts itself instead.
	/// </summary>
	public virtual IEnumerator pintarFraseYDesaparecer(GameObject personaje, int numFrase, bool continua, bool desaparecer)
	{
		// The test and the assignment below run with no yield between them, and StartCoroutine
		// runs a coroutine's body at once up to its first yield on the main thread, so two calls
		// made in the same frame cannot both get past this check.
		if (!escribiendoTexto)
		{
			escribiendoTexto = true;
			// Skipping the open clip for a continued phrase keeps panelInfoON from replaying over
			// a panel that is already showing from the previous phrase.
			if (!textoContinuado)
			{
				panelInfo.animation.Play("panelInfoON");
			}
			// This 0.8 s wait also runs for continued phrases, so every phrase has the same pause
			// before the typing sound starts and the first character appears.
			yield return new WaitForSeconds(0.8f);
			// The scene needs an object named SonidoTextos with an audio source. Its sound plays
			// for the whole typing loop and is stopped as soon as the last character is shown.
			GameObject.Find("SonidoTextos").audio.Play();
			if (personaje)
			{
				// CrossFade blends into the hablar clip instead of cutting to it. If continua is
				// true the clip is still playing after the text is complete, because the switch
				// back to idle below is skipped.
				personaje.animation.CrossFade("hablar");
			}
			string cadena = string.Empty;
			// The text is chosen only now, after the lead-in wait, so everything it reads (the
			// language, the platform, the remaining sample count for case 177) is taken at this
			// moment. Any radio sound started inside seleccionaFrase therefore begins together
			// with the typing sound, not when the caller asked for the phrase.
			string cadenaFin = seleccionaFrase(numFrase);
			// Color is a struct, so the copy is changed and then assigned back to the material.
			// Setting alpha to 1 makes the text fully opaque before typing, whatever alpha the
			// material held from earlier animation.
			Color color = textoInfo.renderer.material.color;
			color.a = 1f;
			textoInfo.renderer.material.color = color;
			// Each pass adds one character and shows the whole prefix. For "Try to escape! " the
			// text grows "T", "Tr", "Try" and so on over 15 passes, 0.75 s. The " \n" breaks
			// inserted by formatearFrase are typed like any other character, so the text moves to
			// a new row at the moment typing reaches them. An empty phrase skips the loop, but the
			// panel, sound and waits still run.
			for (i = 0; i < cadenaFin.Length; i++)
			{
				// Concatenation builds a new string each pass, so cadena always equals the first i
				// + 1 characters of cadenaFin.
				cadena = cadena + cadenaFin[i];
				(textoInfo.GetComponent(typeof(TextMesh)) as TextMesh).text = cadena;
				// 0.05 s per character gives about 20 characters per second, subject to frame
				// timing.
				yield return new WaitForSeconds(0.05f);
				// Logs once per character, so a 51-character phrase writes 51 messages.
				Debug.Log("FINALIZA LA ESPERA");
			}
			// Logged once, after the last character and before the speaker's animation or the
			// sound changes.
			Debug.Log("FINALIZA DE MOSTRAR TEXTO");
			// With continua true the speaker keeps the hablar animation into the next phrase;
			// otherwise it blends back to idle as soon as the text is complete.
			if (personaje && !continua)
			{
				personaje.animation.CrossFade("idle");
			}
			// Stopping here ties the typing sound to the visible typing only, not to the
			// one-second hold that follows.
			GameObject.Find("SonidoTextos").audio.Stop();
			// The full text stays on screen unchanged for one second before the FadeIn clip
			// starts.
			yield return new WaitForSeconds(1f);
			// Plays a clip on the animation component of this component's own GameObject, not on
			// panelInfo or textoInfo. The 0.7 s wait after it lets the clip run before the flag is
			// released.
			animation.Play("FadeIn");
			yield return new WaitForSeconds(0.7f);
			// The flag clears before the panel is closed and before any removal fade, so a waiting
			// phrase can begin while panelInfoOFF or the planoNegro sequence is still running. A
			// waiting phrase notices only at its next 0.5 s poll and then still waits 0.8 s before
			// typing.
			escribiendoTexto = false;
			// Only continua decides whether this phrase ends a sequence; desaparecer is looked at
			// only when it does.
			if (continua)
			{
				// The panel stays open and Globals.playerControlable is not touched, so the
				// sequence keeps control until a phrase with continua false ends it.
				textoContinuado = true;
			}
			else
			{
				// Clearing the flag means the next phrase opens the panel again with panelInfoON.
				textoContinuado = false;
				panelInfo.animation.Play("panelInfoOFF");
				// pintarFrase always passes false, so this branch runs only when code starts the
				// coroutine, or pintarTrasEsperar, with desaparecer true.
				if (desaparecer)
				{
					GameObject.Find("SonidoTextos").audio.Stop();
					// The plane is activated before its clip is played, because a clip on an
					// inactive GameObject does not play.
					planoNegro.active = true;
					planoNegro.animation.Play("FadeOut");
					// The one-second wait lets the FadeOut clip play before the speaker is
					// destroyed.
					yield return new WaitForSeconds(1f);
					// Destroys the same personaje object given to the call; the typing loop and
					// the idle blend are already finished by this point.
					Destroy(personaje);
					planoNegro.animation.Play("FadeIn");
					// A second one-second wait lets FadeIn play on the plane before it is hidden
					// again.
					yield return new WaitForSeconds(1f);
					// Deactivating returns the plane to its resting state, so the next removal
					// starts from an inactive plane.
					planoNegro.active = false;
				}
				// Player control is given back only by a phrase that ends a sequence, and only
				// after its removal fade if there was one. Chained phrases leave the value alone
				// until the last one finishes.
				Globals.playerControlable = true;
			}
			// Ends this coroutine, so the waiting code below is reached only by calls that found
			// the flag already set.
			yield break;
		}
		// Polls twice per second instead of keeping a queue. Several waiting calls each poll on
		// their own schedule; when the flag clears, the first to wake restarts and sets the flag
		// again, and the others see it set and keep waiting. Waiting phrases are therefore shown
		// in the order their polls happen to fall, not always in the order the calls were made.
		while (escribiendoTexto)
		{
			yield return new WaitForSeconds(0.5f);
		}
		// Starts a fresh coroutine with the same arguments rather than typing here, so the new one
		// goes through the flag check again; this coroutine ends right after.
		pintarTrasEsperar(personaje, numFrase, continua, desaparecer);
	}

	/// <summary>
	/// Restarts the phrase coroutine from the top with all four arguments, including desaparecer,
	/// so a phrase that had to wait keeps its removal request. Being public, it also lets other
	/// code start a phrase with desaparecer true.
	/// </summary>
	public virtual void pintarTrasEsperar(GameObject pers, int numFrase, bool continua, bool desaparecer)
	{
		StartCoroutine(pintarFraseYDesaparecer(pers, numFrase, continua, desaparecer));
	}

	/// <summary>
	/// Short radio effect: the channel-open sound, a one-second gap, then one of four voice clips.
	/// The voice clips sit on children of HablaRadio named by digit; Random.Range with int bounds
	/// excludes the upper bound, so the child picked is "0", "1", "2" or "3".
	/// </summary>
	public virtual IEnumerator SonidosRadio()
	{
		// Needs a scene object named AbreCanalRadio with an audio source; its sound is started but
		// never stopped here.
		GameObject.Find("AbreCanalRadio").audio.Play();
		yield return new WaitForSeconds(1f);
		// FindChild searches the direct children of HablaRadio by name, which is why the random
		// number is turned into its text form first.
		GameObject.Find("HablaRadio").transform.FindChild(UnityEngine.Random.Range(0, 4).ToString()).audio.Play();
	}

	/// <summary>
	/// Returns the text for a phrase index in the language named by Globals.idioma, already wrapped
	/// by formatearFrase. The outer switch handles six codes (ESP, ENG, ITA, ALE, FRA, POR); each
	/// inner switch maps the same integer indices to that language's text. An unknown code, or an
	/// index with no case, leaves aux empty and an empty string is returned. Some cases also have
	/// side effects: they start SonidosRadio, or read the remaining sample count from the FIN
	/// object.
	/// </summary>
	public virtual string seleccionaFrase(int indice)
	{
		// Default used when no case matches. formatearFrase finds no space in an empty string and
		// returns Substring(0) of it, which is again empty.
		string aux = string.Empty;
		// The match is exact and case-sensitive on the string, so any other value of
		// Globals.idioma returns an empty phrase.
		switch (Globals.idioma) {
			// Spanish block. It is the only block with a case for index 200, so that index returns
			// an empty phrase in the other five languages.
			case "ESP":
				switch (indice) {
					// Indices -3 to -1 are the control hints. Each checks the platform: Android
					// and iPhone builds get the touch wording, every other platform, the editor
					// included, gets the keyboard and mouse wording.
					case -3:
						// Application.platform is read each time the phrase is selected, so the
						// same index gives different text depending only on the build target.
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Ángela, debemos ir a la estación de bomberos. Usa el joystick izquierdo para moverte. ";
						else
							aux = "Ángela, debemos ir a la estación de bomberos. Usa las teclas WASD para moverte. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Desplaza el dedo sobre la pantalla para mirar a tu alrededor. ";
						else
							aux = "Usa el ratón para mirar a tu alrededor. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Pulsa el botón derecho para disparar, atacar o interactuar con personas y objetos. ";
						else
							aux = "Pulsa el botón izquierdo del ratón para disparar, atacar o interactuar con personas y objetos. ";
						break;
					// From index 0 upward the text no longer depends on the platform; only cases
					// 177 and the radio cases read other state or start sounds.
					case 0:
						aux = "¡Bienvenidos a la estación, reporteros! Acabamos de recibir un aviso sobre un suceso extraño. ";
						break;
					case 1:
						aux = "Si quieres venir, recoge el equipamiento en las instalaciones, y ¡en marcha! ";
						break;
					case 2:
						aux = "Este casco puede ser útil en el futuro. ";
						break;
					case 3:
						aux = "Espero que no necesitemos usar esta linterna. ";
						break;
					case 4:
						aux = "Será divertido probarse este traje. ";
						break;
					case 5:
						aux = "¡Aún no tienes el equipamiento adecuado! Vuelve cuando estés preparada. ";
						break;
					case 6:
						aux = "Podríamos echar un partido a la vuelta. ";
						break;
					// Cases 7 and 8 hold the same text, so either index gives the same message.
					case 7:
						aux = "Has agotado el arma actual. ";
						break;
					case 8:
						aux = "Has agotado el arma actual. ";
						break;
					// Indices jump, for example from 8 to 10 and from 18 to 20; a skipped index
					// such as 9 or 19 has no case and returns an empty phrase.
					case 10:
						aux = "La llamada procedía de un edificio antiguo del centro de Barcelona ";
						break;
					case 11:
						aux = "Algo pasa ahí dentro, los vecinos parecen muy asustados. ";
						break;
					case 12:
						aux = "Puede que esta vez haya algo de acción, quien sabe. ";
						break;
					case 13:
						aux = "¿Cómo decías que se llamaba el programa? ¿\"Mientras usted duerme\"? ... ";
						break;
					case 14:
						aux = "Y entonces ¿Quién ve eso? Jajajaja ";
						break;
					case 15:
						aux = "Bueno, ya estamos llegando. No te pongas nerviosa. ";
						break;
					case 16:
						aux = "No te preocupes si ves algo raro, nosotros estamos aquí para protegerte. ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "La mujer que vive en el tercer piso se ha pasado las ultimas dos horas gritando. ";
						break;
					case 21:
						aux = "Sube a ver que puede estar pasando. ";
						break;
					case 23:
						aux = "\"... ¿Pero qué le pasa a esa mujer? Está como poseida. Menos mal que han llegado los bomberos.\" ... ";
						break;
					case 24:
						aux = "Los gritos venían de arriba. Ten mucho cuidado, esto no es normal. ";
						break;
					// Case order in a C# switch does not affect matching, so 22 after 24 and 30
					// before 25 are matched by value alone.
					case 22:
						aux = "Este no es el apartamento donde vive la anciana. ";
						break;
					case 30:
						aux = "Es aquí, ve con cuidado. ";
						break;
					case 25:
						aux = "Parece que esta definitivamente muerta. ";
						break;
					case 26:
						aux = "Será mejor buscar un arma por si hay más como ella. ";
						break;
					case 27:
						aux = "Aun no puedo irme. Debería revisar esta casa. Puede haber algo interesante. ";
						break;
					case 32:
						aux = "Los vecinos deben saber que puede estar pasando. ";
						break;
					case 33:
						aux = "Hay que avisar a todos y ponerles a salvo. Sube y echa un vistazo por si queda gente arriba. ";
						break;
					case 40:
						aux = "Gracias por informarme de lo que está sucediendo. ";
						break;
					case 41:
						aux = "Bajaré al portal junto al resto de vecinos. Allí estaré más segura. ";
						break;
					case 42:
						aux = "Aun quedan vecinos por avisar. ";
						break;
					case 50:
						aux = "Ángela, tenemos un problema. La batería de la cámara esta casi agotada. ";
						break;
					case 51:
						aux = "Necesitamos otra bateria, la gente debe saber lo que esta ocurriendo aquí. ";
						break;
					case 52:
						aux = "A lo mejor hay otra bateria en algun lado del edificio. ";
						break;
					case 53:
						aux = "¿Necesitas una bateria para la camara? Yo tengo una. ";
						break;
					case 54:
						aux = "Se la presté a mi vecino para grabar el cumpleaños de su sobrina. ";
						break;
					case 55:
						aux = "No recuerdo en qué planta está. Vas a tener que investigar por tu cuenta. Lo siento. ";
						break;
					case 57:
						aux = "¿Una batería? Lo siento, no tengo nada de eso. ";
						break;
					case 60:
						aux = "¡La tengo! Ya podemos usar la camara para grabar todo esto. ";
						break;
					case 61:
						aux = "¡Oh no, se ha ido la luz!. Tengo que reestablecer el suministro. Debo activar los fusibles del portal. ";
						break;
					case 62:
						aux = "Utilizaré el modo NightShot de mi cámara. ";
						break;
					case 63:
						aux = "¿Qué ha pasado? ¿Por qué se ha ido la luz? ... No vemos nada. ¡Estamos en peligro! ";
						break;
					case 64:
						aux = "Ángela, la caja de fusibles esta en la entrada, al lado de los buzones. ";
						break;
					case 65:
						aux = "Vaya, no parece que funcionen. Voy a tener que bajar al sótano a reactivar el generador de electricidad. ";
						break;
					case 66:
						aux = "¡Bien! La luz ha vuelto. Iré a reunirme con los vecinos en el rellano. Ahora estarán más tranquilos. ";
						break;
					case 80:
						aux = "Un vecino dice que existe una salida al otro lado del taller. ";
						break;
					case 81:
						aux = "Deberíamos ir a comprobarlo. ";
						break;
					case 82:
						aux = "Necesitas despejar esta zona de infectados antes de poder abrir la puerta. ";
						break;
					case 83:
						aux = "Bien, ahora la zona esta despejada. Dirígete a la puerta, es posible que podamos escapar. ";
						break;
					case 84:
						aux = "¡Intenta escapar!";
						break;
					case 85:
						aux = "¡Malas noticias! Parece que alguien ha bloqueado la puerta desde fuera. ";
						break;
					case 86:
						aux = "Debería intentar regresar al portal, estos sótanos no son seguros. ";
						break;
					case 87:
						aux = "Bien, el camino de vuelta ahora parece seguro. ";
						break;
					case 90:
						aux = "Creo que podemos escapar por la azotea. ";
						break;
					case 91:
						aux = "Necesitamos las llaves. Deben de estar por algun piso. Creo que necesitas dos. ";
						break;
					case 92:
						aux = "Una de ellas está en la casa del presidente. ¡Vamos, es nuestra última oportunidad! ";
						break;
					case 93:
						aux = "Has encontrado una llave. Quizá con ella puedas acceder al ático y escapar. ";
						break;
					case 95:
						aux = "¿Qué son esos ruidos? Este sitio es muy extraño... Debo intentar salir de aqui. ";
						break;
					case 96:
						aux = "¡Retroceda! ¡Vuelva al interior del eficio! Tenemos instrucciones de impedir que salga nadie de aquí. ";
						break;
					case 97:
						aux = "¡No tengo escapatoria! A lo mejor me podria esconder en la azotea. ";
						break;
					case 99:
						aux = "Esta puerta está cerrada. ";
						break;
					case 101:
						aux = "Nuestro objetivo consiste en eliminar a los infectados y crear un perimetro de seguridad. ";
						break;
					case 102:
						aux = "Nosotros nos ocupamos del taller para asegurarnos de que el perímetro es seguro. ";
						break;
					case 103:
						aux = "Sube y despeja todos los apartamentos. ";
						break;
					case 104:
						aux = "Hay un cura entre el equipo de asalto, dice algo de un exorcismo. ";
						break;
					case 105:
						aux = "Es lo que me temía, todo este asunto está relacionado con ritos satánicos. ";
						break;
					case 106:
						aux = "Esto va a ir a peor, debemos salir de aquí cuanto antes. ";
						break;
					case 107:
						aux = "Baja al portal y busca una forma de salir. ";
						break;
					case 109:
						aux = "Es imposible salir por aquí, han cerrado desde fuera. ";
						break;
					case 110:
						aux = "Aseguran que la situación aún no está controlada. ";
						break;
					case 111:
						aux = "Yo creo que no tienen ninguna intención de dejarnos salir. Estamos atrapados. ";
						break;
					case 112:
						aux = "Esta puerta se cerró para evitar que hubiese una fuga. Buscaré otra alternativa. ";
						break;
					case 113:
						aux = "Esta puerta no da al exterior, ¡Era nuestra ultima opcion! ";
						break;
					case 114:
						aux = "Todas las salidas están bloqueadas. ¡No hay escapatoria! ";
						break;
					case 115:
						aux = "Detectamos un aumento en el movimiento de los infectados. Parece que se dirigen a la puerta principal. ";
						break;
					case 116:
						aux = "Será mejor que te atrincheres y consigas reducir a la horda antes de que echen la puerta abajo. ";
						break;
					// The radio cases are 120 to 122, 130 to 132, 140 to 142, 149 to 152, 160 and
					// 161, in every language block. Each starts SonidosRadio by name while the
					// text is being chosen, so the radio sound begins as typing starts.
					case 120:
						aux = "Algunos infectados estan llegando al parking. ";
						// Starting by name runs SonidosRadio as its own coroutine on this
						// component. Each radio phrase starts a new one, and because phrases are
						// shown one at a time these starts are at least several seconds apart.
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "Aunque el aparcamiento ha sido sellado, debe contener la expansión. ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Diríjase al sótano y cruce las alcantarillas para llegar al parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "No se preocupe por nosotros. Nos quedaremos aquí para averiguar el orígen de todo esto. ";
						break;
					case 124:
						aux = "Usted cumpla las órdenes de radio. ";
						break;
					case 125:
						aux = "Nuestra misión es asegurar los pisos. Tú debes ir a las alcantarillas. ";
						break;
					case 126:
						aux = "Será mejor que cumplas las órdenes de radio si quieres salir de aquí algún día. ";
						break;
					case 130:
						aux = "Usted vaya al parking, las entradas continuan selladas pero no resistiran mucho mas tiempo. ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "Debes limpiar de infectados las tres plantas de los aparcamientos. ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "No podemos permitir que salga nadie hasta que la zona esté completamente asegurada. ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "Has hecho un buen trabajo en el parking pero esto aún no ha acabado. ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Al parecer se han visto a tres adolescentes entrar en las alcantarillas. ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Rescátalos y llévalos al edificio principal. Las otras salidas han sido bloqueadas. ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "¡Muchas gracias señor! Entré con mis amigos a las alcantarillas y nos acabamos perdiendo. ";
						break;
					case 144:
						aux = "Ha sido una suerte que estuviera aquí. ";
						break;
					case 145:
						aux = "!No me comas! ... Ahh no eres uno de ellos, menos mal, estaba muerta de miedo. No teníamos que haber entrado. ";
						break;
					case 146:
						aux = "Gracias por todo, ahora iré a ponerme a salvo. ";
						break;
					case 147:
						aux = "Estaba explorando por aquí con mis amigos y de repente ¡Me atacó un zombie! ";
						break;
					case 148:
						aux = "Comenzamos a correr huyendo de él y al final nos separamos. Gracias, ya pensé que no salía de ésta. ";
						break;
					case 149:
						aux = "Bien hecho. Ahora que todos los adolescentes están a salvo regrése de inmediato al edificio y espere órdenes. ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "Hemos perdido la comunicación con muchos de nuestros hombres. ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "Tememos que la situación pueda haber empeorado. Evalúe la situación y elimine a todos los infectados. ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Y sobretodo ándese con cuidado, puede que haya compañeros hostiles. ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "Equipo aéreo, hay una fuga de infectados en la azotea. Tres civiles están en peligro. ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Protéjalos y evite la expansión de la epidemia. ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "El caso Medeiros se ha descontrolado por completo. Será mejor que haga algo. ";
						break;
					case 171:
						aux = "Buscaré 15 muestras de sangre por todo el edificio y las enviaré a analizar. ";
						break;
					case 172:
						aux = "Tiene que existir una solución a todo esto. Que Dios nos ayude. ";
						break;
					// Reads numObjetos from the FinMision component on the object named FIN. Zero
					// gives the all-collected text; any other value is turned into text inside the
					// count sentence, so numObjetos 4 gives "Muestra de sangre recogida. Quedan 4
					// muestras más por recoger. ". The object is looked up twice, once for the
					// test and once for the number.
					case 177:
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "Ya tengo todas las muestras que necesitaba. Subiré al ático a por mi maletín y saldré pitando. ";
						else
							aux = "Muestra de sangre recogida. Quedan " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + " muestras más por recoger. ";
						break;
					// Index 200 has a case only in this Spanish block.
					case 200:
						aux = "Atajo a la salida tomado en el MODO DEMO ";
						break;
					case 210:
						aux = "La central nos ha asignado una misión de nivel 1. ";
						break;
					case 211:
						aux = "Nos dirigimos a un edificio repleto de ciudadanos hostiles. ";
						break;
					case 212:
						aux = "Nos enfrentamos a un grupo de origen vírico. Se desconoce la enfermedad. ";
						break;
					case 213:
						aux = "En cualquier caso, extremen las precauciones y eviten acercarse demasiado a los infectados. ";
						break;
					case 214:
						aux = "Comenzaremos con un reconocimiento exhasutivo del lugar, planta por planta. ";
						break;
					case 215:
						aux = "Recuerden que ustedes van armados, ellos están desprotegidos. No lo duden, disparen. ";
						break;
					case 216:
						aux = "Mantengan los ojos bien abiertos y sigan las órdenes que les enviemos por radio. ";
						break;
					case 220:
						aux = "El grupo de infectados se dirige a las salidas del edificio. Tenemos que evitar que escapen. ";
						break;
				}
				// Leaves the language switch. An index with no case in the inner switch reaches
				// here with aux still empty.
				break;
			// English block. It has the same indices as the Spanish block except 200.
			case "ENG":
				switch (indice) {
					// Same platform test as in the Spanish block; only the wording changes.
					case -3:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Angela, we must go to the fire station. Use left-side joystick to walk. ";
						else
							aux = "Angela, we must go to the fire station. Use arrows keys or WASD to walk. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Slide your finger on the screen to look around ";
						else
							aux = "Use the mouse to look around. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Press the right button to shoot, attack or interact with objects and people. ";
						else
							aux = "Press mouse left button to shoot, attack or interact with objects and people. ";
						break;
					case 0:
						aux = "Welcome to the fire station! We have just received an emergency call. ";
						break;
					case 1:
						aux = "If you want to come with us, you must first pick up the proper equipment. ";
						break;
					case 2:
						aux = "This helmet could be useful in the future. ";
						break;
					case 3:
						aux = "Hopefullly we won't need to use a torch. ";
						break;
					case 4:
						aux = "These clothes are funny! ";
						break;
					case 5:
						aux = "You haven't got the proper equipment. Come back when you're ready. ";
						break;
					case 6:
						aux = "Maybe we could play basketball later. ";
						break;
					case 7:
						aux = "Your current weapon is empty. ";
						break;
					case 8:
						aux = "Your current weapon is empty. ";
						break;
					case 10:
						aux = "The call came from an old building in the centre of Barcelona. ";
						break;
					case 11:
						aux = "Something is going wrong inside, the neighbours looked to be very scared. ";
						break;
					case 12:
						aux = "There may be some action this time, who knows? ";
						break;
					// This text has no trailing space, so its tail after the last space is added
					// by Substring at the end of formatearFrase rather than by its word loop.
					case 13:
						aux = "What was the name of the TV show? \"While you sleep …\"";
						break;
					case 14:
						aux = "Who watch it then? Hahahaha. ";
						break;
					case 15:
						aux = "We are getting to the building. Don't get nervious! ";
						break;
					case 16:
						aux = "Don't worry if something strange happens, we will protect you. ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "The woman living in the fourth floor has been screaming for the past two hours. ";
						break;
					case 21:
						aux = "Go upstairs and find out what happens. ";
						break;
					case 23:
						aux = "What happens to this woman? She is crazy. Fortunately firemen are now here. ";
						break;
					case 24:
						aux = "Something strage is happening upstairs. Be careful. ";
						break;
					case 22:
						aux = "This is not the flat where the old woman lives. ";
						break;
					case 30:
						aux = "It's here. Be careful. ";
						break;
					case 25:
						aux = "She looks to be definitively dead. ";
						break;
					case 26:
						aux = "I'd better look for a weapon, there may be other people like her. ";
						break;
					case 27:
						aux = "I can't go now. I must have a look at this flat, there may be something interesting. ";
						break;
					case 32:
						aux = "The neighbours must know what's going on. ";
						break;
					case 33:
						aux = "We have to find them and tell them to escape. Go upstairs and alert them now! ";
						break;
					case 40:
						aux = "Thank you! I can't belive this is happening. ";
						break;
					case 41:
						aux = "I will go to the hall. I will be safer there. ";
						break;
					case 42:
						aux = "There are still some neighbours to alert. ";
						break;
					case 50:
						aux = "Angela, we have a serious problem. The camera battery is almost empty. ";
						break;
					case 51:
						aux = "We need a new battery. People must know what's happening here. ";
						break;
					case 52:
						aux = "Maybe we can find one somewhere in the building. ";
						break;
					case 53:
						aux = "Do you need a battery for the camera? I have one. ";
						break;
					case 54:
						aux = "I lended it to my neighbour. ";
						break;
					case 55:
						aux = "I don't remember who I lended it to the last time. It must be in one of the flats. ";
						break;
					case 57:
						aux = "Fortunately you are not infected! A battery? I don't have one, sorry. ";
						break;
					case 60:
						aux = "I got it! Now we can use the camera to record everything. ";
						break;
					case 61:
						aux = "Lights are out! We have to get them back. Where is the fuse box? ";
						break;
					case 62:
						aux = "I will turn camera nightshot mode on. ";
						break;
					case 63:
						aux = "What has happened? Lights are out! This is dangerous! ";
						break;
					case 64:
						aux = "Angela, the fuse box is in the hall, go there. ";
						break;
					case 65:
						aux = "It doesn't work. ";
						break;
					case 66:
						aux = "Good! Lights are back in. I'll meet the neighbours in the hall. ";
						break;
					case 80:
						aux = "One of the neighbours says that there is an exit on the garage. ";
						break;
					case 81:
						aux = "We should check it out. ";
						break;
					// A traced case for formatearFrase: this 49-character text has its space after
					// "open" at position 38, which is not below 36, so a break is placed before
					// "open" and the result has 51 characters.
					case 82:
						aux = "We must clear this area before we open the door. ";
						break;
					case 83:
						aux = "Good, this are is now clear. Go to the door, maybe we can escape. ";
						break;
					case 84:
						aux = "Try to escape! ";
						break;
					case 85:
						aux = "Bad news! It looks like someone has blocked the door from outside. ";
						break;
					case 86:
						aux = "I must go back to the hall, this basement doesn't look safe. ";
						break;
					case 87:
						aux = "The way back looks safe now. ";
						break;
					case 90:
						aux = "I think we can go out from the attic. ";
						break;
					case 91:
						aux = "The keys are in somewhere in the building. Remember, you need to get the two sets. ";
						break;
					case 92:
						aux = "One of them is in the flat of the building's president. Come on, it's our last chance! ";
						break;
					case 93:
						aux = "You have find one key. Maybe it unlocks attic's main door. ";
						break;
					case 95:
						aux = "Where that noise come from? This place is very strange. We must get out of here. ";
						break;
					case 96:
						aux = "Get back inside asap! We have instructions to prevent anyone to get out. ";
						break;
					case 97:
						aux = "There is no way out. Maybe I can hide myself in the attic. ";
						break;
					case 99:
						aux = "This door is closed. ";
						break;
					case 101:
						aux = "Our objective is to clear all the infected people and set a security perimeter. ";
						break;
					case 102:
						aux = "We will get to the garage to ensure that the perimeter is secure. ";
						break;
					case 103:
						aux = "Go upstairs and review every floor.";
						break;
					case 104:
						aux = "There is a priest in the team. He is talking about an exorcism! ";
						break;
					case 105:
						aux = "This incident looks related to satanic rituals. ";
						break;
					case 106:
						aux = "It will become worst. We must get out of here asap. ";
						break;
					case 107:
						aux = "Go to the hall and find a way out. ";
						break;
					case 109:
						aux = "It's impossible to go out through this door, it's blocked from the outside. ";
						break;
					case 110:
						aux = "They state that the situation is not under control yet. ";
						break;
					case 111:
						aux = "They don't want us to go out. We have been trapped. ";
						break;
					case 112:
						aux = "This door has been blocked. Let's look for another choice. ";
						break;
					case 113:
						aux = "This door can't take us out of here. It was our last option. ";
						break;
					case 114:
						aux = "All the exits are blocked. There is no way out. ";
						break;
					case 115:
						aux = "The infected people is reaching the building's entrance. ";
						break;
					case 116:
						aux = "You must shoot them from your current position and prevent them to unblock the door. ";
						break;
					// The English radio cases start SonidosRadio exactly as the Spanish ones do,
					// so the sound does not depend on the language.
					case 120:
						aux = "Some infected people is reaching the parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "You must prevent the infection to expand in the parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Go to the basement and go through the sewer system to get to the parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "Don't worry about us. We will stay to discover the source of this incident. ";
						break;
					case 124:
						aux = "Just follow the instructions! ";
						break;
					case 125:
						aux = "Our job is at the building floors. You must go to the sewer system. ";
						break;
					case 126:
						aux = "You must accept the instructions if you want to get out of here. ";
						break;
					case 130:
						aux = "You have got to the parking. Exits keep on blocked, but they won't last this way for long. ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "You must now clear all infected people at the three parking floors. ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "We can't allow anyone to go out until the situation is under control. ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "You have done a good job at the parking, but there is still lot to do. ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Three kids haven been seen going in the sewer system. ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Rescue them and take them to the main building. All exists have been blocked. ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "Thanks! I got to this place from the sewer system and got lost! ";
						break;
					case 144:
						aux = "Fortunately you were here. ";
						break;
					case 145:
						aux = "Thanks to God, you are not infected! I should have never got to this horrible place. ";
						break;
					case 146:
						aux = "Thanks, I will go to the hall right now. ";
						break;
					case 147:
						aux = "I was exploring this place with my friends and suddenly a zombie attacked me! ";
						break;
					case 148:
						aux = "We tried to escape from him and got lost. Thanks, I though I wouldn't survive. ";
						break;
					case 149:
						aux = "Good job! The kids are now safe. Go back to the building and wait for further instrucions. ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "We have lost contact with most of the soldiers inside the building. ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "The situation may have become worst. Please clear all the infected people on your way. ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Be very careful, some of your colleagues may have become infected. ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "The infected people have reached the roof and are trying to attack some neighbours. ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Protect them and prevent the infection to expand. ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "This mission is absolutely uncontrolled. I must do something quickly. ";
						break;
					case 171:
						aux = "I will pick 15 blood samples up in the building and send them for analysis. ";
						break;
					case 172:
						aux = "There must be a rational explanation to what it's happening. It's horrible! ";
						break;
					// The count is read at the moment of selection, after the 0.8 s lead-in, so
					// the number shown is the value held by numObjetos at that moment. With
					// numObjetos 5 the text reads "We have got a new blood sample. There are 5
					// remaining samples to pick up. ", and the wrap is then applied to the whole
					// result, number included.
					case 177:
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "I have got all the blood samples. Let me pick up my handbag at the attic before we go. ";
						else
							aux = "We have got a new blood sample. There are " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + " remaining samples to pick up. ";
						break;
					// The English switch goes straight from 177 to 210; index 200 has no case here
					// and gives an empty phrase.
					case 210:
						aux = "Headquarters has assigned us a Level 1 mission. ";
						break;
					case 211:
						aux = "We are on our way to a building full of hostile citizens ";
						break;
					case 212:
						aux = "We're facing a group with a virus whose disease is unknown ";
						break;
					case 213:
						aux = "Anyhow, take every precaution and avoid getting too close to anyone infected ";
						break;
					case 214:
						aux = "We'll begin with a full recce of the building, floor by floor ";
						break;
					case 215:
						aux = "Bear in mind that you're armed and they are not, so don't hesitate, shoot! ";
						break;
					case 216:
						aux = "Keep your eyes open and follow the orders we'll be sending you by radio ";
						break;
					case 220:
						aux = "The group of infected people is heading for the exit, we must stop them escaping! ";
						break;
				}
				// Ends the English block; any index without a case leaves aux empty.
				break;
			// Italian block, with the same index set as the English block.
			case "ITA":
				switch (indice) {
					// Platform test for the control hints, as in the other blocks.
					case -3:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Angela, dobbiamo andare alla caserma dei vigili del fuoco. Usa il joystick per muoverti. ";
						else
							aux = "Angela, dobbiamo andare alla caserma dei vigili del fuoco. Usa le frecce o i tasti WASD per muoverti. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Sposta il dito sullo schermo per vedere intorno a te. ";
						else
							aux = "Usa il mouse per vedere intorno a te. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Premi il tasto destro del mouse per sparare, attaccare o interagire con persone e oggetti. ";
						else
							aux = "Premi il tasto sinistro del mouse per sparare, attaccare o interagire con persone e oggetti. ";
						break;
					case 0:
						aux = "Benvenuta. Abbiamo appena ricevuto una chiamata di emergenza. ";
						break;
					case 1:
						aux = "Se vuoi accompagnarci, prima prendi l'equipaggiamento. ";
						break;
					case 2:
						aux = "Questo casco potrà esserti utile in seguito. ";
						break;
					case 3:
						aux = "Spero che non sia necessario usare questa lanterna. ";
						break;
					case 4:
						aux = "Sarà divertente provare questa uniforme. ";
						break;
					case 5:
						aux = "Non hai ancora preso tutto l'equipaggiamento. Torna quando sei pronta. ";
						break;
					case 6:
						aux = "Potremmo fare una partita al tuo ritorno. ";
						break;
					case 7:
						aux = "Hai scaricato l'attuale arma. ";
						break;
					case 8:
						aux = "Hai scaricato l'attuale arma. ";
						break;
					case 10:
						aux = "La chiamata veniva da un antico edificio del centro di Barcellona. ";
						break;
					case 11:
						aux = "Sta succedendo qualcosa là dentro, i vicini sembrano molto spaventati. ";
						break;
					case 12:
						aux = "Può darsi che questa volta ci sia un po' d'azione, chissà. ";
						break;
					case 13:
						aux = "Qual era il nome del programma? \"Quando dormi? …\"";
						break;
					case 14:
						aux = "E allora, chi lo vede? Ah! Ah! ";
						break;
					case 15:
						aux = "Stiamo già arrivando all'edificio, non innervosirti! ";
						break;
					case 16:
						aux = "Non preoccuparti se vedi qualcosa di strano, noi siamo qui per proteggerti. ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "La donna che vive al quarto piano sta gridando da due ore. ";
						break;
					case 21:
						aux = "Vai a vedere cosa sta succedendo. ";
						break;
					case 23:
						aux = "Ma cosa succede a questa donna? Sembra indemoniata. Meno male che i vigili del fuoco sono già qui. ";
						break;
					case 24:
						aux = "Sta accadendo qualcosa di strano lassù, fai attenzione! ";
						break;
					case 22:
						aux = "Questo non è l'appartamento in cui vive l'anziana. ";
						break;
					case 30:
						aux = "È qui, fai attenzione! ";
						break;
					case 25:
						aux = "Sembra che sia definitivamente morta. ";
						break;
					case 26:
						aux = "Sarà meglio cercare un'arma, possono esserci altre persone come lei. ";
						break;
					case 27:
						aux = "Non posso andarmene, prima devo dare un'occhiata a questo appartamento, potrebbe esserci qualcosa di interessante. ";
						break;
					case 32:
						aux = "I vicini devono sapere cosa sta succedendo. ";
						break;
					case 33:
						aux = "Dobbiamo trovare gli altri e dirgli di fuggire, vai su e avvisali adesso! ";
						break;
					case 40:
						aux = "Grazie! Non posso credere che questo stia davvero accadendo. ";
						break;
					case 41:
						aux = "Scenderò nell'atrio, sembra più sicuro. ";
						break;
					case 42:
						aux = "Rimane ancora qualche vicino da avvisare. ";
						break;
					case 50:
						aux = "Angela, abbiamo un grosso problema, le batterie della telecamera sono quasi esaurite. ";
						break;
					case 51:
						aux = "Abbiamo bisogno di un'altra batteria, la gente deve sapere cosa sta succedendo qui. ";
						break;
					case 52:
						aux = "Forse c'è un'altra batteria da qualche parte dell'edificio. ";
						break;
					case 53:
						aux = "Hai bisogno di una batteria per la telecamera? Io ne ho una. ";
						break;
					case 54:
						aux = "L'ho prestata a un vicino. ";
						break;
					case 55:
						aux = "Non ricordo a chi l'ho prestata, deve trovarsi in uno degli appartamenti. ";
						break;
					case 57:
						aux = "Per fortuna non sei infetta. Una batteria? Mi dispiace, non ne ho nessuna. ";
						break;
					case 60:
						aux = "Ce l'ho! Adesso possiamo usare la telecamera per riprendere tutto. ";
						break;
					case 61:
						aux = "È andata via la luce! Dobbiamo riparare il guasto. Dove si troverà la scatola dei fusibili?";
						break;
					case 62:
						aux = "Metterò la telecamera in \"modalità notte\". ";
						break;
					case 63:
						aux = "Che cosa è successo? È andata via la luce! Questo è pericoloso! ";
						break;
					case 64:
						aux = "Angela, la scatola dei fusibili si trova nell'atrio, vai là! ";
						break;
					case 65:
						aux = "Non funzionano. ";
						break;
					case 66:
						aux = "Bene, è tornata la luce, mi riunirò nell'atrio con i vicini. ";
						break;
					case 80:
						aux = "Un vicino dice che c'è un'altra uscita attraverso il garage. ";
						break;
					case 81:
						aux = "Bisognerebbe controllare. ";
						break;
					case 82:
						aux = "Dobbiamo sgomberare questa zona prima di aprire le porte. ";
						break;
					case 83:
						aux = "Bene, la zona è sgombra, vai verso la porta, forse possiamo scappare da lì. ";
						break;
					case 84:
						aux = "Prova a scappare! ";
						break;
					case 85:
						aux = "Brutte notizie! Sembra che qualcuno abbia bloccato la porta da fuori. ";
						break;
					case 86:
						aux = "Devo ritornare nell'atrio, questa cantina non sembra molto sicura. ";
						break;
					case 87:
						aux = "Adesso il cammino di ritorno sembra sicuro. ";
						break;
					case 90:
						aux = "Credo che possiamo scappare dalla terrazza. ";
						break;
					case 91:
						aux = "Le chiavi devono trovarsi da qualche parte nell'edificio. Ricorda che hai bisogno dei due mazzi di chiavi. ";
						break;
					case 92:
						aux = "Un mazzo di chiavi si trova nell'appartamento del presidente del condominio. Veloce, è la nostra ultima opportunità! ";
						break;
					case 93:
						aux = "Hai trovato un mazzo di chiavi, forse è quello che apre la porta della terrazza. ";
						break;
					case 95:
						aux = "Da dove viene questo rumore? Questo posto è molto strano, devo uscire da qui al più presto possibile. ";
						break;
					case 96:
						aux = "Torna indietro! Abbiamo ricevuto istruzioni di impedire che qualcuno esca da qui. ";
						break;
					case 97:
						aux = "Non c'è scappatoia. Forse posso nascondermi sulla terrazza. ";
						break;
					case 99:
						aux = "La porta è chiusa. ";
						break;
					case 101:
						aux = "Il nostro obiettivo consiste nell'eliminare le persone infette e creare un perimetro di sicurezza. ";
						break;
					case 102:
						aux = "Noi andremo nel garage per rendere sicuro il perimetro. ";
						break;
					case 103:
						aux = "Vai di sopra e sgombera tutti gli appartamenti. ";
						break;
					case 104:
						aux = "C'è un prete nella squadra d'assalto, parla di un esorcismo. ";
						break;
					case 105:
						aux = "Questo incidente sembra essere collegato a dei rituali satanici. ";
						break;
					case 106:
						aux = "Le cose stanno peggiorando, dobbiamo uscire di qui al più presto possibile. ";
						break;
					case 107:
						aux = "Vai nell'atrio e cerca un modo per uscire. ";
						break;
					case 109:
						aux = "È impossibile uscire da qui, la porta è bloccata da fuori. ";
						break;
					case 110:
						aux = "Confermano che la situazione non è ancora sotto controllo. ";
						break;
					case 111:
						aux = "Non hanno intenzione di farci uscire. Siamo intrappolati! ";
						break;
					case 112:
						aux = "Questa porta è bloccata, cerchiamo un'altra alternativa. ";
						break;
					case 113:
						aux = "Questa porta non dà sull'esterno. Era la nostra ultima opportunità! ";
						break;
					case 114:
						aux = "Tutte le uscite sono bloccate. Non c'è scappatoia! ";
						break;
					case 115:
						aux = "Gli infettati stanno arrivando alla porta principale. ";
						break;
					case 116:
						aux = "Spara agli infettati dalla tua posizione per impedire che aprano la porta. ";
						break;
					case 120:
						aux = "Alcuni infettati stanno arrivando al parcheggio. ";
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "Dobbiamo impedire che l'infezione si propaghi per il parcheggio. ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Vai in cantina ed entra nelle fogne per arrivare al parcheggio. ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "Non si preoccupi per noi. Resteremo qui finché non scopriremo la causa di tutto questo. ";
						break;
					case 124:
						aux = "Segua le istruzioni. ";
						break;
					case 125:
						aux = "La nostra missione è negli appartamenti, tu devi entrare nelle fogne. ";
						break;
					case 126:
						aux = "Dovrà eseguire gli ordini se vuole uscire di qui. ";
						break;
					case 130:
						aux = "Lei vada al parcheggio, le entrate sono ancora sigillate, ma non resisteranno a lungo. ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "Devi eliminare gli infettati che puoi incontrare nei tre piani del parcheggio. ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "Non possiamo permettere che nessuno esca fino a quando la zona non sarà del tutto sicura. ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "Hai fatto un buon lavoro nel parcheggio, ma c'è ancora molto da fare. ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Sono stati visti tre adolescenti entrare nella rete fognaria. ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Salvali e portali nell'edificio principale, tutte le uscite sono bloccate. ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "Grazie, sono arrivata fino a qui attraverso la rete fognaria e mi sono persa. ";
						break;
					case 144:
						aux = "Per fortuna eri qui. ";
						break;
					case 145:
						aux = "Grazie a Dio non sei infetta! Non saresti mai dovuta venire in questo orribile posto. ";
						break;
					case 146:
						aux = "Grazie, vado subito nell'atrio. ";
						break;
					case 147:
						aux = "Stavo esplorando questo posto con i miei amici e all'improvviso sono stata attaccata da uno zombi. ";
						break;
					case 148:
						aux = "Stavamo cercando di scappare da lui e ci siamo persi. Grazie, credevo che non ce l'avrei fatta. ";
						break;
					case 149:
						aux = "Buon lavoro! I bambini sono al sicuro, torna all'edificio e aspetta istruzioni. ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "Abbiamo perso il contatto con la maggior parte dei soldati che si trovavano all'interno dell'edificio. ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "La situazione sembra peggiorare. Per favore, sbarazzati di tutti gli infettati che incontri sul tuo cammino. ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Fai molta attenzione, qualche compagno tuo ha potuto infettarsi. ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "Gli infettati sono arrivati alla terrazza e cercano di attaccare gli altri vicini. ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Proteggili e impedisci che l'infezione si propaghi. ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "La missione è fuori controllo, devo fare subito qualcosa. ";
						break;
					case 171:
						aux = "Raccoglierò 15 campioni di sangue nell'edificio e li manderò ad analizzare. ";
						break;
					case 172:
						aux = "Dev'esserci una spiegazione razionale a quello che sta accadendo. È orribile! ";
						break;
					case 177:
						// The count text here has two spaces after the number. formatearFrase
						// treats the second space as an empty word: it copies nothing and adds one
						// space, so both spaces remain in the output.
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "Ho già tutti i campioni di sangue, lasciami prendere la mia borsetta dalla terrazza prima di andarcene. ";
						else
							aux = "Abbiamo un nuovo campione di sangue, rimangono " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + "  campioni di sangue da prendere. ";
						break;
					case 210:
						aux = "La centrale ci ha affidato una missione di livello 1. ";
						break;
					case 211:
						aux = "Ci dirigiamo verso un edificio pieno di cittadini ostili. ";
						break;
					case 212:
						aux = "Abbiamo a che fare con un gruppo di origine virale. Si ignora la malattia. ";
						break;
					case 213:
						aux = "Ad ogni modo, prendete precauzioni estreme ed evitate di avvicinarvi troppo agli infetti. ";
						break;
					case 214:
						aux = "Inizieremo con una ricognizione esauriente del posto, piano per piano. ";
						break;
					case 215:
						aux = "Ricordate che voi siete armati e loro sono indifesi. Non dubitate, sparate! ";
						break;
					case 216:
						aux = "Tenete gli occhi ben aperti e seguite gli ordini che vi impartiremo per radio. ";
						break;
					case 220:
						aux = "Il gruppo di infetti si dirige verso le uscite dell'edificio. Dobbiamo evitare che scappino. ";
						break;
				}
				// Ends the Italian block; any index without a case leaves aux empty.
				break;
			// German block, matched by the code ALE, with the same index set as the English block.
			case "ALE":
				switch (indice) {
					case -3:
						// These hint texts are far longer than 36 characters, so formatearFrase
						// splits them into several rows, each typed in turn.
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Angela, wir müssen zur Feuerwehrwache gehen. Verwenden Sie den linken Joystick, um sich zu bewegen. ";
						else
							aux = "Angela, wir müssen zur Feuerwehrwache gehen. Verwenden Sie die Pfeiltasten oder WASD, um sich zu bewegen. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Fahren Sie mit Ihrem Finger über den Bildschirm, um sich umzusehen. ";
						else
							aux = "Verwenden Sie die Maus, um sich umzusehen. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Drücken Sie die rechte Maustaste zum Schießen, Angreifen oder um mit Personen und Gegenständen zu interagieren. ";
						else
							aux = "Drücken Sie die linke Maustaste zum Schießen, Angreifen oder um mit Personen und Gegenständen zu interagieren. ";
						break;
					case 0:
						aux = "Willkommen! Wir haben gerade einen Notruf erhalten. ";
						break;
					case 1:
						aux = "Wenn du mitkommen willst, nimm zuerst die Ausrüstung. ";
						break;
					case 2:
						aux = "Der Helm wird sicher einmal nützlich sein. ";
						break;
					case 3:
						aux = "Ich hoffe, dass wir diese Taschenlampe nicht brauchen. ";
						break;
					case 4:
						aux = "Es wird sicher lustig, diesen Anzug anzuprobieren. ";
						break;
					case 5:
						aux = "Du hast noch nicht die ganze Ausrüstung abgeholt. Komm zurück, wenn du fertig bist. ";
						break;
					case 6:
						aux = "Nach der Rückkehr könnten wir noch Basketballspiel spielen. ";
						break;
					case 7:
						aux = "Du hast die aktuelle Waffe aufgebraucht. ";
						break;
					case 8:
						aux = "Du hast die aktuelle Waffe aufgebraucht. ";
						break;
					case 10:
						aux = "Die Flammen kamen aus einem alten Gebäude in der Stadtmitte Barcelonas. ";
						break;
					case 11:
						aux = "Da drin passiert etwas, die Bewohner scheinen sehr verängstigt. ";
						break;
					case 12:
						aux = "Vielleicht gibt es dieses Mal ein bisschen Action, wer weiß? ";
						break;
					case 13:
						// A second traced wrap: in "Wie hieß der Film? Während Du schliefst? " the
						// space after "schliefst?" is at 40, so a break goes before that word,
						// salto becomes 30 and the result is "Wie hieß der Film? Während Du
						// \nschliefst? ".
						aux = "Wie hieß der Film? Während Du schliefst? ";
						break;
					case 14:
						aux = "Und wer sieht sich so etwas an? Hahaha ";
						break;
					case 15:
						aux = "Wir sind schon fast beim Gebäude, bleib' ruhig. ";
						break;
					case 16:
						aux = "Mach dir keine Sorgen, wenn du etwas Außergewöhnliches siehst, wir sind hier, um dich zu beschützen. ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "Die Frau im vierten Stock hat die letzten beiden Stunden nur geschrien. ";
						break;
					case 21:
						aux = "Geh' mal hoch schauen, was da passiert. ";
						break;
					case 23:
						aux = "Aber was hat diese Frau? Sie ist wie besessen. Glücklicherweise sind die Feuerwehrleute schon da. ";
						break;
					case 24:
						aux = "Dort oben geht etwas Eigenartiges vor sich, pass auf! ";
						break;
					case 22:
						aux = "Das ist nicht das Appartement der alten Dame. ";
						break;
					case 30:
						aux = "Es ist hier, sei vorsichtig. ";
						break;
					case 25:
						aux = "Sie scheint tatsächlich tot zu sein. ";
						break;
					case 26:
						aux = "Wir holen uns besser eine Waffe, möglicherweise gibt es mehr Leute wie sie. ";
						break;
					case 27:
						aux = "Ich kann noch nicht gehen. Ich muss zuerst in dieses Appartement schauen, vielleicht gibt es was Interessantes. ";
						break;
					case 32:
						aux = "Die Nachbarn müssen wissen, was hier abläuft. ";
						break;
					case 33:
						aux = "Wir müssen die Anderen finden und ihnen sagen, dass sie fliehen sollen. Geh hoch und sag ihnen sofort Bescheid! ";
						break;
					case 40:
						aux = "Danke! Das ist unglaublich, was hier geschieht. ";
						break;
					case 41:
						aux = "Ich gehe an die Pforte, sie scheint sicherer als das hier zu sein. ";
						break;
					case 42:
						aux = "Einige Nachbarn müssen noch benachrichtigt werden. ";
						break;
					case 50:
						aux = "Angela, wir haben ein großes Problem - die Batterien der Kamera sind fast leer. ";
						break;
					case 51:
						aux = "Wir brauchen eine neue Batterie, die Leute müssen wissen, was hier abläuft. ";
						break;
					case 52:
						aux = "Vielleicht gibt es irgendwo im Gebäude eine neue Batterie.. ";
						break;
					case 53:
						aux = "Brauchst du eine Batterie für die Kamera? Ich habe eine. ";
						break;
					case 54:
						aux = "Ich habe sie einem Nachbarn geliehen. ";
						break;
					case 55:
						aux = "Ich kann mich nicht erinnern, wem ich sie geliehen habe. Sie muss in einem der Appartements sein. ";
						break;
					case 57:
						aux = "Du bist glücklicherweise nicht infiziert. Eine Batterie? Tut mir leid, ich habe keine. ";
						break;
					case 60:
						aux = "Ich habe sie! Jetzt können wir alles mit der Kamera aufnehmen. ";
						break;
					case 61:
						aux = "Der Strom ist ausgefallen! Wir müssen das reparieren. Wo ist nur der Sicherungskasten? ";
						break;
					case 62:
						aux = "Ich werde die Kamera auf \"Nachtmodus\" stellen.";
						break;
					case 63:
						aux = "Was ist passiert? Der Strom ist ausgefallen! Das ist gefährlich! ";
						break;
					case 64:
						aux = "Angela, der Sicherungskasten ist an der Pforte, geh dort hin! ";
						break;
					case 65:
						aux = "Sie funktionieren nicht. ";
						break;
					case 66:
						aux = "Prima! Der Strom ist wieder da. Ich gehe zu den Nachbarn an der Pforte. ";
						break;
					case 80:
						aux = "Ein Nachbar sagt, dass es durch die Garage noch einen Ausgang gibt. ";
						break;
					case 81:
						aux = "Das sollten wir überprüfen. ";
						break;
					case 82:
						aux = "Wir müssen diesen Bereich frei machen, bevor wir die Türen öffnen. ";
						break;
					case 83:
						aux = "Prima! Der Bereich ist frei. Geh zur Tür, vielleicht können dort entkommen. ";
						break;
					case 84:
						aux = "Versuch zu entkommen! ";
						break;
					case 85:
						aux = "Schlechte Nachrichten! Anscheinend hat jemand die Tür von außen versperrt. ";
						break;
					case 86:
						aux = "Ich sollte besser zur Pforte zurück, dieser Keller scheint nicht sehr sicher zu sein. ";
						break;
					case 87:
						aux = "Der Rückweg scheint jetzt sicher zu sein. ";
						break;
					case 90:
						aux = "Ich denke, dass wir über die Dachterrasse entkommen kommen. ";
						break;
					case 91:
						aux = "Die Schlüssel müssen irgendwo im Gebäude sein. Denk dran, dass du beide Schlüsselbunde benötigst. ";
						break;
					case 92:
						// Among the longest texts in the table. It wraps into four rows of about
						// 36 characters and takes over six seconds to type at 0.05 s per
						// character.
						aux = "Einer der Schlüsselbunde ist im Appartement des Vorsitzenden der Eigentümergemeinschaft. Schnell, das ist unsere letzte Chance! ";
						break;
					case 93:
						aux = "Du hast einen Schlüsselbund gefunden. Vielleicht sind es die Schlüssel von der Tür der Dachterrasse. ";
						break;
					case 95:
						aux = "Woher kommt dieses Geräusch? Dieser Ort ist sehr eigenartig, ich muss hier so schnell wie möglich raus. ";
						break;
					case 96:
						aux = "Zurück! Wir haben Anweisungen zu verhindern, dass jemand hier raus geht. ";
						break;
					case 97:
						aux = "Es gibt kein Entkommen. Vielleicht könnte ich mich auf der Dachterrasse verstecken. ";
						break;
					case 99:
						aux = "Die Tür ist geschlossen. ";
						break;
					case 101:
						aux = "Unsere Aufgabe lautet, die Infizierten zu vernichten und einen Schutzkreis zu errichten. ";
						break;
					case 102:
						aux = "Wir gehen in die Garage, um den Schutzkreis abzusichern. ";
						break;
					case 103:
						aux = "Geh hoch und räume alle Appartements. ";
						break;
					case 104:
						aux = "In der Sturmgruppe befindet sich ein Priester, der etwas von Exorzismus sagt. ";
						break;
					case 105:
						aux = "Dieser Vorfall scheint mit satanischen Ritualen zusammenzuhängen. ";
						break;
					case 106:
						aux = "Es wird immer schlimmer, wir müssen hier so schnell wie möglich raus. ";
						break;
					case 107:
						aux = "Geh zur Pforte und suche eine Möglichkeit zu entkommen! ";
						break;
					case 109:
						aux = "Hier kann man unmöglich raus, die Tür ist von außen versperrt. ";
						break;
					case 110:
						aux = "Sie bestätigen, dass die Lage noch nicht unter Kontrolle ist. ";
						break;
					case 111:
						aux = "Sie wollen uns nicht rauslassen. Wir sitzen in der Falle! ";
						break;
					case 112:
						aux = "Diese Tür ist versperrt, lasst uns nach einer Alternative suchen. ";
						break;
					case 113:
						aux = "Diese Tür führt nicht nach draußen. Das war unsere letzte Chance! ";
						break;
					case 114:
						aux = "Alle Ausgänge sind versperrt. Es gibt kein Entkommen! ";
						break;
					case 115:
						aux = "Die Infizierten kommen an die Haupttür. ";
						break;
					case 116:
						aux = "Schieße von deiner Stellung aus auf die Infizierten, damit sie die Tür nicht öffnen können. ";
						break;
					case 120:
						aux = "Einige Infizierte kommen in das Parkhaus. ";
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "Du musst verhindern, dass sich die Ansteckung im Parkhaus verbreitet. ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Geh in den Keller und krieche in die Abwasserkanäle, um bis zum Parkhaus zu gelangen. ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "Machen Sie sich keine Sorgen um uns. Wir bleiben hier, bis wir die Ursache der ganzen Sache herausfinden. ";
						break;
					case 124:
						aux = "Befolgen Sie die Anweisungen. ";
						break;
					case 125:
						aux = "Unsere Aufgabe liegt in den Appartements, du musst in die Abwasserkanäle gehen. ";
						break;
					case 126:
						aux = "Sie müssen die Befehle befolgen, wenn Sie hier raus wollen. ";
						break;
					case 130:
						aux = "Gehen Sie ins Parkhaus, die Eingänge sind vorerst noch versiegelt, aber sie werden nicht mehr lange halten. ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "Du musst die Infizierten, die sich in den drei Parkhausetagen befinden, vernichten. ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "Wir dürfen niemanden rauslassen, bevor der Bereich nicht vollständig abgesichert ist. ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "Du hast gute Arbeit im Parkhaus geleistet, aber es bleibt noch viel zu tun. ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Man hat drei Jugendliche in das Abwasserkanalsystem gehen sehen. ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Rette sie und bring sie ins Hauptgebäude! Alle Ausgänge sind versperrt. ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "Danke! Ich bin über das Abwasserkanalsystem hierher gekommen und habe mich verlaufen. ";
						break;
					case 144:
						aux = "Glücklicherweise warst du hier. ";
						break;
					case 145:
						aux = "Gott sei Dank bist du nicht infiziert! Ich hätte nie an diesen schrecklichen Ort kommen dürfen. ";
						break;
					case 146:
						aux = "Danke, ich gehe jetzt sofort zur Pforte. ";
						break;
					case 147:
						aux = "Ich war mit meinen Freunden hier am suchen und plötzlich überfiel mich ein Zombie! ";
						break;
					case 148:
						aux = "Wir versuchten, ihm zu entkommen und verliefen uns. Danke, ich dachte schon, dass ich es nicht schaffen würde. ";
						break;
					case 149:
						aux = "Gute Arbeit! Die Kinder sind sicher. Geh ins Gebäude und warte auf Anweisungen. ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "Wir haben den Kontakt zu den meisten Soldaten im Gebäude verloren. ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "Die Lage scheint sich zu verschlechtern. Bring bitte alle Infizierten um, die du auf deinem Weg siehst. ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Pass gut auf, denn einige deiner Kollegen sind vielleicht infiziert. ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "Die Infizierten sind auf der Dachterrasse angelangt und versuchen, die restlichen Nachbarn anzugreifen. ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Schütze sie und verhindere, dass sich die Infizierung ausbreitet. ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "Die Aufgabe ist außer Kontrolle, ich muss schnell handeln. ";
						break;
					case 171:
						aux = "Ich werde 15 Blutproben im Gebäude nehmen und sie untersuchen lassen. ";
						break;
					case 172:
						aux = "Es muss eine logische Erklärung für die Vorfälle geben. Es ist furchtbar! ";
						break;
					// Same count logic as the other blocks: FIN is looked up for the test and
					// again for the number.
					case 177:
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "Ich habe schon alle Blutproben. Lass mich meine Tasche auf der Dachterrasse holen, bevor wir gehen. ";
						else
							aux = "Wir haben eine weitere Blutprobe, es müssen noch " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + " Blutproben entnommen werden. ";
						break;
					case 210:
						aux = "Die Zentrale hat uns eine Mission der Stufe 1 aufgetragen. ";
						break;
					case 211:
						aux = "Wir begeben uns in Richtung eines Gebäudes voller feindlicher Menschen. ";
						break;
					case 212:
						aux = "Wir haben es mit einer Gruppe mit Virusursprung zu tun. Die Krankheit ist unbekannt. ";
						break;
					case 213:
						aux = "Verschärfen Sie auf alle Fälle die Schutzmaßnahmen und vermeiden Sie es, den Infizierten zu nah zu kommen. ";
						break;
					case 214:
						aux = "Wir beginnen mit einer gründlichen Untersuchung des Orts, Stock für Stock. ";
						break;
					case 215:
						aux = "Vergessen Sie nicht, Sie sind bewaffnet und die anderen sind machtlos. Zögern Sie nicht, schießen Sie. ";
						break;
					case 216:
						aux = "Halten Sie die Augen offen und folgen Sie den Anweisungen, die wir Ihnen per Funk senden. ";
						break;
					case 220:
						aux = "Ein Gruppe Infizierter geht zu den AusgÃ¤ngen des GebÃ¤udes. Wir mÃ¼ssen verhindern, dass sie entkommen kÃ¶nnen. ";
						break;
				}
				// Ends the German block; any index without a case leaves aux empty.
				break;
			// French block, with the same index set as the English block.
			case "FRA":
				switch (indice) {
					case -3:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Angela, il faut aller à la caserne des pompiers. Utilise le joystick gauche pour te déplacer. ";
						else
							aux = "Angela, nous devons nous rendre à la caserne des pompiers. Utilise les flèches ou les touches WASD pour te déplacer. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Glisse le doigt sur l'écran pour regarder autour de toi. ";
						else
							aux = "Utilise la souris pour regarder autour de toi. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Appuie sur le bouton droit pour tirer, pour attaquer ou pour interagir avec d'autres personnes et objets. ";
						else
							aux = "Appuie sur le bouton gauche de la souris pour tirer, pour attaquer ou pour interagir avec d'autres personnes et objets. ";
						break;
					case 0:
						aux = "Bienvenue à la caserne des pompiers. Nous venons de recevoir un appel d'urgence. ";
						break;
					case 1:
						aux = "Si tu souhaites nous accompagner, prends d'abord ton équipement. ";
						break;
					case 2:
						aux = "Ce casque sera surement utile. ";
						break;
					case 3:
						aux = "J'espère que nous n'aurons pas besoin de lampe de poche. ";
						break;
					case 4:
						aux = "Ce sera drôle de mettre ces vêtements. ";
						break;
					case 5:
						aux = "Tu n'as pas encore pris tout l'équipement. Reviens quand tu seras prête. ";
						break;
					case 6:
						aux = "On pourrait peut-être jouer au basket plus tard. ";
						break;
					case 7:
						aux = "L'arme actuelle n'a pas de munitions. ";
						break;
					case 8:
						aux = "L'arme actuelle n'a pas de munitions. ";
						break;
					case 10:
						aux = "L'appel provenait d'un vieux bâtiment du centre de Barcelone ";
						break;
					case 11:
						aux = "Quelque chose ne va pas bien, les voisins semblaient vraiment effrayés ";
						break;
					case 12:
						aux = "On aura peut-être un peu d'action cette fois, qui sait ! ";
						break;
					case 13:
						aux = "Comment s'appelait cette émission ? Quand on dort ? ";
						break;
					case 14:
						aux = "Qui est-ce qui voit çà ? Hahahaha ";
						break;
					case 15:
						aux = "Nous sommes près du bâtiment. Garde ton calme ! ";
						break;
					case 16:
						aux = "Ne t'inquiète pas si tu vois quelque chose d'étrange, nous sommes là pour te protéger ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "La dame qui vit au quatrième étage n'a pas cessé de crier pendant ces deux dernières heures. ";
						break;
					case 21:
						aux = "Monte voir ce qui se passe. ";
						break;
					case 23:
						aux = "Mais qu'est-ce qui lui arrive ? Elle semble possédée. Heureusement que les pompiers sont déjà là. ";
						break;
					case 24:
						aux = "Quelque chose d'étrange se passe là-haut. Fais attention ! ";
						break;
					case 22:
						aux = "Ce n'est pas l'appartement de la vieille dame. ";
						break;
					case 30:
						aux = "C'est ici. Fais attention. ";
						break;
					case 25:
						aux = "On dirait qu'elle est complètement morte. ";
						break;
					case 26:
						aux = "Je ferais mieux de trouver une arme, il peut y en avoir d'autres comme elle. ";
						break;
					case 27:
						// A long text that becomes several rows after wrapping; each break adds
						// two characters, the space and the newline, to the typed length.
						aux = "Je ne peux pas encore partir, je dois d'abord jeter un coup d'œil à cet appartement, il pourrait y avoir quelque chose d'intéressant. ";
						break;
					case 32:
						aux = "Les voisins doivent savoir ce qui se passe. ";
						break;
					case 33:
						aux = "Il faut trouver les autres et leur dire de fuir. Monte les prévenir immédiatement ! ";
						break;
					case 40:
						aux = "Merci ! Je n'arrive pas à croire ce qui se passe. ";
						break;
					case 41:
						aux = "Je vais descendre à l'entrée, çà a l'air plus sûr. ";
						break;
					case 42:
						aux = "Quelques voisins n'ont pas encore été prévenus. ";
						break;
					case 50:
						aux = "Angela, on a un gros problème : la caméra n'a presque plus de batterie. ";
						break;
					case 51:
						aux = "Il faut trouver une autre batterie. Les gens doivent savoir ce qui se passe ici. ";
						break;
					case 52:
						aux = "Il se peut qu'il y ait une autre batterie quelque part dans le bâtiment. ";
						break;
					case 53:
						aux = "Tu as besoin d'une batterie pour la caméra ? J'en ai justement une. ";
						break;
					case 54:
						aux = "Je l'ai prêtée à un voisin. ";
						break;
					case 55:
						aux = "Je ne me souviens pas à qui je l'ai prêtée, elle doit se trouver dans l'un des appartements. ";
						break;
					case 57:
						aux = "Heureusement que tu n'as pas été infectée. Une batterie ? Désolé, je n'en ai pas. ";
						break;
					case 60:
						aux = "Je l'ai ! On peut enfin tout enregistrer avec la caméra. ";
						break;
					case 61:
						aux = "Une panne de courant ! Il faut la réparer. Je me demande où se trouve la boîte à fusibles ! ";
						break;
					case 62:
						aux = "Je vais mettre la caméra en mode nocturne.";
						break;
					case 63:
						aux = "Que s'est-il passé ? Une panne de courant ! C'est dangereux ! ";
						break;
					case 64:
						aux = "Angela, la boîte à fusibles se trouve à l'entrée, vas-y ! ";
						break;
					case 65:
						aux = "Ça ne marche pas. ";
						break;
					case 66:
						aux = "Bien ! Le courant est rétabli, je vais me réunir avec les voisins à l'entrée. ";
						break;
					case 80:
						aux = "L'un des voisins dit qu'il y a une autre sortie dans le garage. ";
						break;
					case 81:
						aux = "On ferait mieux de le vérifier. ";
						break;
					case 82:
						aux = "Il faut dégager cette zone avant d'ouvrir les portes. ";
						break;
					case 83:
						aux = "Bien ! La voie est libre. Va vers la porte, on pourrait peut-être s'échapper par là. ";
						break;
					case 84:
						aux = "Essaie de fuir ! ";
						break;
					case 85:
						aux = "Mauvaises nouvelles ! Quelqu'un semble avoir bloqué la porte de l'extérieur. ";
						break;
					case 86:
						aux = "Je ferais mieux de retourner à l'entrée, cette cave ne semble pas sure. ";
						break;
					case 87:
						aux = "Le chemin de retour parait sûr à présent. ";
						break;
					case 90:
						aux = "Je crois qu'on peut s'échapper par la terrasse. ";
						break;
					case 91:
						aux = "Les clés doivent être quelque part dans le bâtiment. N'oublie pas qu'il faut les deux jeux de clés. ";
						break;
					case 92:
						aux = "L'un des jeux de clés se trouve dans l'appartement du président de la copropriété. Vite, c'est notre dernière chance ! ";
						break;
					case 93:
						aux = "Tu as trouvé un jeu de clés, ce sont peut-être celles qui ouvrent la porte de la terrasse. ";
						break;
					case 95:
						aux = "D'où vient ce bruit ? Cet endroit est très étrange. Il faut vite sortir d'ici. ";
						break;
					case 96:
						aux = "Rentre vite ! Nous avons reçu l'ordre de ne laisser sortir personne. ";
						break;
					case 97:
						aux = "Il n'y a aucune chance de sortir d'ici. Je pourrais peut-être me cacher sur la terrasse. ";
						break;
					case 99:
						aux = "La porte est fermée. ";
						break;
					case 101:
						aux = "Nous avons pour but d'éliminer les infectés et d'établir un périmètre de sécurité. ";
						break;
					case 102:
						aux = "Nous irons au garage pour assurer que le périmètre est sûr. ";
						break;
					case 103:
						aux = "Monte et vérifie tous les étages. ";
						break;
					case 104:
						aux = "Un prêtre se trouve parmi l'équipe d'assaut. Il parle d'exorcisme ! ";
						break;
					case 105:
						aux = "Cette situation a quelque chose à voir avec des rituels sataniques. ";
						break;
					case 106:
						// Ends in two spaces. The word loop keeps both, leaving i equal to the
						// length, and Substring at the end then adds an empty string.
						aux = "Çà va empirer. Il faut vite sortir d'ici.  ";
						break;
					case 107:
						aux = "Va à l'entrée et cherche une sortie. ";
						break;
					case 109:
						aux = "Impossible de sortir par ici, la porte est bloquée de l'extérieur. ";
						break;
					case 110:
						aux = "Ils disent que la situation n'est pas encore sous contrôle. ";
						break;
					case 111:
						aux = "Ils n'ont aucune intention de nous laisser sortir. Nous sommes piégés ! ";
						break;
					case 112:
						aux = "Cette porte est bloquée. Il faut trouver une alternative. ";
						break;
					case 113:
						aux = "Cette porte ne nous mènera nulle part. C'était notre dernière chance ! ";
						break;
					case 114:
						aux = "Toutes les sorties sont bloquées. Aucune chance de sortir d'ici ! ";
						break;
					case 115:
						aux = "Les infectés sont sur le point de franchir l'entrée du bâtiment. ";
						break;
					case 116:
						aux = "Tire sur les infectés de ta position pour les empêcher d'ouvrir la porte. ";
						break;
					case 120:
						aux = "Certains infectés sont arrivés au parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "Tu dois empêcher la propagation de l'infection dans le parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Va à la cave et entre dans les égouts pour arriver au parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "Ne vous inquiétez pas pour nous. Nous resterons ici jusqu'à ce que nous sachions l'origine de tout ceci. ";
						break;
					case 124:
						aux = "Suivez les ordres ! ";
						break;
					case 125:
						aux = "Nous devons nous occuper des appartements. Toi, tu dois entrer dans les égouts. ";
						break;
					case 126:
						aux = "Il faudra obéir aux ordres si on veut sortir d'ici. ";
						break;
					case 130:
						aux = "Allez au parking. Les entrées sont toujours bloquées mais ne le seront pas pour longtemps. ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "Maintenant, tu dois éliminer tous les infectés des trois étages du parking. ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "Personne ne doit sortir d'ici tant que la situation n'est pas sous contrôle. ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "Tu as fait un bon travail dans le parking, mais il y a encore beaucoup à faire. ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Trois adolescents ont été vus entrant dans les égouts. ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Va les chercher et amène-les au bâtiment principal. Toutes les sorties sont bloquées. ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "Merci ! Je suis arrivée ici à travers les égouts et je me suis perdue. ";
						break;
					case 144:
						aux = "Heureusement que tu étais là. ";
						break;
					case 145:
						aux = "Dieu merci, tu n'as pas été infectée ! Je n'aurais jamais du venir à cet endroit horrible. ";
						break;
					case 146:
						aux = "Merci, je m'en vais immédiatement à l'entrée. ";
						break;
					case 147:
						aux = "J'étais en train d'inspecter les lieux avec mes amis et tout à coup, un zombie m'a attaquée ! ";
						break;
					case 148:
						aux = "On essayait d'en échapper et on s'est perdus. Merci, j'ai cru qu'on allait mourir. ";
						break;
					case 149:
						aux = "Bien joué ! Les enfants sont à l'abri. Va au bâtiment et attends les ordres. ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "Nous avons perdu le contact avec la plupart des soldats qui se trouvent dans le bâtiment. ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "La situation semble empirer. Je t'en prie, élimine tous les infectés que tu rencontres sur ton chemin. ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Fais très attention, certains de tes partenaires pourraient avoir été infectés. ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "Les infectés sont arrivés au toit et essaient d'attaquer certains voisins. ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Protège-les et empêche la propagation de l'infection. ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "La mission est hors de contrôle, je dois vite faire quelque chose. ";
						break;
					case 171:
						aux = "Je vais prendre 15 échantillons de sang dans le bâtiment pour les faire analyser. ";
						break;
					case 172:
						aux = "Il doit y avoir une explication logique à ce qui se passe. C'est affreux ! ";
						break;
					case 177:
						// The count is inserted before wrapping, so a number with more digits can
						// move the later row breaks.
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "J'ai tous les échantillons de sang. Laisse-moi prendre mon sac à main dans la terrasse avant de partir. ";
						else
							aux = "Nous avons un nouvel échantillon de sang. Il ne nous manque plus que " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + " échantillons. ";
						break;
					case 210:
						aux = "La centrale nous a assigné une mission de niveau 1. ";
						break;
					case 211:
						aux = "Nous nous dirigeons vers un bâtiment rempli de citoyens hostiles. ";
						break;
					case 212:
						aux = "Il s'agit d'un groupe d'origine virale. C'est une maladie inconnue. ";
						break;
					case 213:
						aux = "Dans tous les cas, faites très attention et essayez de ne pas trop vous approcher des infectés. ";
						break;
					case 214:
						aux = "On va commencer par bien examiner les lieux, étage par étage. ";
						break;
					case 215:
						aux = "N'oubliez pas que vous êtes armés et qu'ils ne le sont pas. N'hésitez pas à tirer. ";
						break;
					case 216:
						aux = "Gardez les yeux bien ouverts et suivez les ordres que nous vous transmettrons par radio. ";
						break;
					case 220:
						aux = "Le groupe d'infectÃ©s se dirige vers les sorties du bÃ¢timent. Il ne faut pas les laisser s'Ã©chapper ! ";
						break;
				}
				// Ends the French block; any index without a case leaves aux empty.
				break;
			// Portuguese block, with the same index set as the English block.
			case "POR":
				switch (indice) {
					case -3:
						// Same platform split as the other blocks: touch wording for Android and
						// iPhone, keyboard wording for every other platform.
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Angela, devemos ir para a estação de bombeiros. Utiliza o joystick esquerdo para te moveres. ";
						else
							aux = "Angela, devemos ir para a estação de bombeiros. Utiliza as teclas WASD para te moveres. ";
						break;
					case -2:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Desloca o dedo sobre o ecrã para olhar à tua volta. ";
						else
							aux = "Utiliza o rato para olhar à tua volta. ";
						break;
					case -1:
						if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
							aux = "Pressiona o botão direito para disparar, atacar ou interagir com pessoas e objetos. ";
						else
							aux = "Pressiona o botão esquerdo do rato para disparar, atacar ou interagir com pessoas e objetos. ";
						break;
					case 0:
						aux = "Bem-vindo. Acabámos de receber uma chamada de emergência. ";
						break;
					case 1:
						aux = "Se queres acompanhar-nos, recolhe primeiro o equipamento. ";
						break;
					case 2:
						aux = "Este capacete irá ser útil em algum momento. ";
						break;
					case 3:
						aux = "Espero que não precisemos de utilizar esta lanterna. ";
						break;
					case 4:
						aux = "Irá ser divertido provar este fato. ";
						break;
					case 5:
						aux = "Contudo, não recolheste todo o equipamento. Volta quando estiveres pronta. ";
						break;
					case 6:
						aux = "Podíamos jogar uma partida quando voltarmos. ";
						break;
					case 7:
						aux = "Esgotaste a arma atual. ";
						break;
					case 8:
						aux = "Esgotaste a arma atual. ";
						break;
					case 10:
						aux = "A chamada vinha de um edifício antigo do centro de Barcelona ";
						break;
					case 11:
						aux = "Alguma se passa aí dentro, os vizinhos parecem muito assustados ";
						break;
					case 12:
						aux = "Pode ser que desta vez haja alguma ação, quem sabe. ";
						break;
					case 13:
						aux = "Qual era o nome do programa? Enquanto dormes? ";
						break;
					case 14:
						aux = "E então? Quem vê isso? Hehehehe ";
						break;
					case 15:
						aux = "Já estamos a chegar ao edifício, não fiques nervosa ";
						break;
					case 16:
						aux = "Não te preocupes se vires alguma coisa estranha, nós estamos aqui para te proteger ";
						break;
					case 17:
						aux = "frase 8";
						break;
					case 18:
						aux = "frase 9";
						break;
					case 20:
						aux = "A mulher que vive no quarto andar passou as últimas duas horas a gritar. ";
						break;
					case 21:
						aux = "Sobe para veres o que se pode estar a passar ";
						break;
					case 23:
						aux = "Mas que se passa com esta mulher? Está como se estivesse possuída, menos mau que os bombeiros já cá estão. ";
						break;
					case 24:
						aux = "Alguma coisa estranha se está a passar aí em cima, tem cuidado! ";
						break;
					case 22:
						aux = "Este não é o apartamento onde vive a anciã. ";
						break;
					case 30:
						aux = "É aqui, vai com cuidado ";
						break;
					case 25:
						aux = "Parece que está definitivamente morta ";
						break;
					case 26:
						aux = "Será melhor que procuremos alguma arma, pode haver mais pessoas como ela ";
						break;
					case 27:
						aux = "Ainda não me posso ir embora, tenho de dar uma vista de olhos a este apartamento primeiro, pode ter alguma interessante ";
						break;
					case 32:
						aux = "Os vizinhos devem saber o que se deve estar a passar ";
						break;
					case 33:
						aux = "Temos de encontrar os outros e dizer-lhes que fujam, vai lá em cima e avisa-os, agora! ";
						break;
					case 40:
						aux = "Obrigada! Não posso crer que isto esteja a acontecer ";
						break;
					case 41:
						aux = "Desce para a entrada, parece mais seguro do que aqui. ";
						break;
					case 42:
						aux = "Ainda ficam alguns vizinhos por avisar ";
						break;
					case 50:
						aux = "Angela, temos um grande problema, as baterias da câmara estão quase esgotadas ";
						break;
					case 51:
						aux = "Necessitamos de outra bateria, as pessoas devem saber o que está a acontecer aqui ";
						break;
					case 52:
						aux = "Provavelmente há outra bateria nalgum sítio do edifício ";
						break;
					case 53:
						aux = "Necessitas de uma bateria para a câmara? Eu tenho uma. ";
						break;
					case 54:
						aux = "Pedia-a emprestada a um vizinho. ";
						break;
					case 55:
						aux = "Não me lembro quem ma emprestou, tem que estar nalgum dos apartamentos ";
						break;
					case 57:
						aux = "Felizmente não estás infetada. Uma bateria? Lamento, não tenho nenhuma ";
						break;
					case 60:
						aux = "Tenho-a! Já podemos utilizar a câmara para gravar tudo isto ";
						break;
					case 61:
						aux = "A luz foi-se! Temos de arranjar isto, onde estará a caixa dos fusíveis? ";
						break;
					case 62:
						aux = "Coloca a câmara em \"modo noite\" ";
						break;
					case 63:
						aux = "Que se passou? A luz foi-se! Isto é perigoso! ";
						break;
					case 64:
						aux = "Angela, a caixa dos fusíveis está na entrada, vai por ali! ";
						break;
					case 65:
						aux = "Não funcionam ";
						break;
					case 66:
						aux = "Boa! A luz voltou, vou reunir-me com os vizinhos na entrada ";
						break;
					case 80:
						aux = "Um vizinho disse que há outra saída pela garagem ";
						break;
					case 81:
						aux = "Devíamos verificar ";
						break;
					case 82:
						aux = "Temos que desimpedir esta área antes de abrir as portas ";
						break;
					case 83:
						aux = "Boa! A área está desimpedida, vai até à porta, talvez possamos escapar por aí ";
						break;
					case 84:
						aux = "Tenta escapar! ";
						break;
					case 85:
						aux = "Más notícias! Parece que alguém bloqueou a porta por fora ";
						break;
					case 86:
						aux = "Devia regressar à entrada, esta cave não parece muito segura ";
						break;
					case 87:
						aux = "O caminho de volta parece seguro, agora. ";
						break;
					case 90:
						aux = "Creio que podemos escapar pelo terraço ";
						break;
					case 91:
						aux = "As chaves têm de estar nalgum lugar do edifício, lembra-te que precisas de dois jogos de chaves ";
						break;
					case 92:
						aux = "Um dos jogos de chaves está no apartamento do presidente da comunidade. Rápido, é a nossa última oportunidade! ";
						break;
					case 93:
						aux = "Encontraste um jogo de chaves, provavelmente são as que abrem a porta do terraço ";
						break;
					case 95:
						aux = "De onde vem esse barulho? Este sitio é muito estranho, devo sair de aqui o quanto antes. ";
						break;
					case 96:
						aux = "Retrocede! Temos instruções para impedir que saia alguém daqui ";
						break;
					case 97:
						aux = "Não há escapatória. Provavelmente podia esconder-me no terraço ";
						break;
					case 99:
						aux = "A porta está fechada ";
						break;
					case 101:
						aux = "O nosso objetivo consiste em eliminar os infetados e criar um perímetro de segurança ";
						break;
					case 102:
						aux = "Iremos à garagem para assegurar o perímetro ";
						break;
					case 103:
						// No trailing space, so "apartamentos" after the last space is added by
						// Substring without going through the width test, and the whole
						// 38-character text stays on one row.
						aux = "Sobe e desimpede todos os apartamentos";
						break;
					case 104:
						aux = "Há um cura entre a equipa de assalto, disse algo acerca de um exorcismo ";
						break;
					case 105:
						aux = "Este incidente parece estar relacionado com rituais satânicos ";
						break;
					case 106:
						aux = "Este vai piorar, devemos sair daqui o quanto antes ";
						break;
					case 107:
						aux = "Vai à entrada e procura uma maneira de sair ";
						break;
					case 109:
						aux = "É impossível sair por aqui, a porta está bloqueada por fora ";
						break;
					case 110:
						aux = "Confirmam que a situação ainda não está controlada ";
						break;
					case 111:
						aux = "Não têm intenção de nos deixar sair, Estamos presos! ";
						break;
					case 112:
						aux = "Esta porta está bloqueada, procuremos outra alternativa ";
						break;
					case 113:
						aux = "Esta porta não dá para o exterior. Era a nossa última opção! ";
						break;
					case 114:
						aux = "Todas as saídas estão bloqueadas. Não há escapatória! ";
						break;
					case 115:
						aux = "Os infetados estão a chegar à porta principal ";
						break;
					case 116:
						aux = "Dispara contra os infetados a partir da tua posição para impedir que bloqueiem a porta ";
						break;
					case 120:
						aux = "Alguns infetados estão a chegar ao parque de estacionamento ";
						StartCoroutine("SonidosRadio");
						break;
					case 121:
						aux = "Deves impedir que a infeção se estenda pelo parque de estacionamento ";
						StartCoroutine("SonidosRadio");
						break;
					case 122:
						aux = "Vai à cave e mete-te nos esgotos para chegar ao parque de estacionamento ";
						StartCoroutine("SonidosRadio");
						break;
					case 123:
						aux = "Não se preocupe connosco. Iremos estar aqui até que averiguemos a origem de tudo isto ";
						break;
					case 124:
						aux = "Siga as instruções ";
						break;
					case 125:
						aux = "A nossa missão é nos apartamentos, tu deves ir para os esgotos ";
						break;
					case 126:
						aux = "Terás de cumprir as ordens se queres sair daqui. ";
						break;
					case 130:
						aux = "Vai ao parque de estacionamento, as entradas continuam seladas, mas não irão resistir muito mais tempo ";
						StartCoroutine("SonidosRadio");
						break;
					case 131:
						aux = "Deves eliminar os infetados que possam existir nos três andares do parque de estacionamento ";
						StartCoroutine("SonidosRadio");
						break;
					case 132:
						aux = "Não podemos permitir que ninguém saia até que a zona esteja totalmente segura ";
						StartCoroutine("SonidosRadio");
						break;
					case 140:
						aux = "Fizeste um bom trabalho no parque de estacionamento, mas ainda há muito para ser feito ";
						StartCoroutine("SonidosRadio");
						break;
					case 141:
						aux = "Foram vistos três adolescentes a entrar no sistema de esgotos ";
						StartCoroutine("SonidosRadio");
						break;
					case 142:
						aux = "Resgata-os e trá-los para o edifício principal, todas as saídas estão bloqueadas ";
						StartCoroutine("SonidosRadio");
						break;
					case 143:
						aux = "Obrigado! Cheguei até aqui através do sistema de esgotos e perdi-me ";
						break;
					case 144:
						aux = "Felizmente estavas aqui ";
						break;
					case 145:
						aux = "Graças a Deus não estás infetada! Nunca deveria ter vindo a este lugar horrível ";
						break;
					case 146:
						aux = "Obrigada, vou para a entrada agora mesmo ";
						break;
					case 147:
						aux = "Estava a explorar por aqui com os meus amigos e de repente fui atacado por um zombie! ";
						break;
					case 148:
						aux = "Estávamos a tentar escapar dele e perdemo-nos. Obrigado, pensava que não ia conseguir ";
						break;
					case 149:
						aux = "Bom trabalho! As crianças estão seguras. Vai para o edifício e espera instruções ";
						StartCoroutine("SonidosRadio");
						break;
					case 150:
						aux = "Perdemos o contacto com a maioria dos soldados que estão dentro do edifício ";
						StartCoroutine("SonidosRadio");
						break;
					case 151:
						aux = "A situação parece que está a piorar. Por favor, livra-te de todos os infetados que vejas no teu caminho ";
						StartCoroutine("SonidosRadio");
						break;
					case 152:
						aux = "Tem muito cuidado, alguns dos teus companheiros podem ter sido infetados ";
						StartCoroutine("SonidosRadio");
						break;
					case 160:
						aux = "Os infetados chegaram ao terraço e tentam atacar os outros vizinhos ";
						StartCoroutine("SonidosRadio");
						break;
					case 161:
						aux = "Protege-os e impede que a infeção se estenda ";
						StartCoroutine("SonidosRadio");
						break;
					case 170:
						aux = "A missão está fora de controlo, devo fazer alguma rapidamente ";
						break;
					case 171:
						aux = "Recolhe 15 amostras de sangre no edifício e envia-as para análise ";
						break;
					case 172:
						aux = "Tem de haver uma explicação racional para o que está a acontecer. É horrível! ";
						break;
					case 177:
						// Same count lookup as in the other blocks, with the number between two
						// fixed parts of the sentence.
						if ((GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos == 0)
							aux = "Já tenho todas as amostras de sangue, deixa-me ir buscar o meu saco ao terraço antes de irmos ";
						else
							aux = "Temos uma nova amostra de sangue, falta recolher " + (GameObject.Find("FIN").GetComponent(typeof(FinMision)) as FinMision).numObjetos + " amostras ";
						break;
					case 210:
						aux = "A central deu-nos uma missão de nível 1. ";
						break;
					case 211:
						aux = "Dirigimo-nos a um edifício cheio de pessoas hostis. ";
						break;
					case 212:
						aux = "Estamos diante de um grupo de origem viral. A doença é desconhecida. ";
						break;
					case 213:
						aux = "De qualquer forma, aumentem as precauções e evitem aproximar-se demasiado dos infetados. ";
						break;
					case 214:
						aux = "Iremos começar por um reconhecimento exaustivo do local, andar por andar. ";
						break;
					case 215:
						aux = "Lembrem-se, vocês estão armados, eles estão desprotegidos. Não hesitem, disparem. ";
						break;
					case 216:
						aux = "Mantenham os olhos bem abertos e sigam as ordens que vos iremos enviar por rádio. ";
						break;
					case 220:
						aux = "O grupo de infetados dirige-se para as saÃ\u00ADdas do edifÃ\u00ADcio. Temos de impedir que escapem. ";
						break;
				}
				// Ends the Portuguese block; any index without a case leaves aux empty.
				break;
		}
		// Every language path ends here, so wrapping is applied once to whichever text was chosen,
		// including the count built at runtime for case 177.
		return formatearFrase(aux);
	}

	/// <summary>
	/// Inserts " \n" breaks so that rows stay within about 36 input characters. Words are the runs
	/// between single spaces; i is where the next word starts and salto is the input position where
	/// the current row began, 0 for the first row. A word goes on the current row if the space
	/// after it lies before salto + 36; otherwise a break is written and that word starts the next
	/// row. Text after the last space is appended unchanged.
	/// </summary>
	public virtual string formatearFrase(string aux1)
	{
		// The output is built word by word; salto starts at 0 so the first row is measured from
		// the start of the input.
		string aux = string.Empty;
		int i2 = 0;
		int salto = 0;
		// This local i hides the class field of the same name, so wrapping never changes the
		// typing loop's index.
		int i = 0;

		// IndexOf with a start equal to the length returns -1 rather than throwing, so an input
		// ending in a space ends the loop cleanly; an empty input gives -1 on the first test.
		while (aux1.IndexOf(" ", i) != -1) {           //Mientras queden palabras en la cadena....
			// The width is checked on input positions, not on output length: the space after the
			// word must lie less than 36 characters after the position where the current row
			// began.
			if (aux1.IndexOf(" ", i) < 36 + salto) { //Si cabe ....
				// Copies the characters before the space; the space itself is added after the
				// loop. A second space right after the first gives an empty word, so runs of
				// spaces are kept.
				for (i2 = i; i2 < aux1.IndexOf(" ", i); i2++) { //Copiamos todos los caracteres de la palabra, incluido el espacio.
					aux += aux1[i2];
				}
				aux += " ";
				// Moves past the space so the next search starts at the following word.
				i = aux1.IndexOf(" ", i) + 1;
			} else {				//Si no cabe....
				// The break puts a space before the newline, so a broken row ends with two spaces.
				// For "We must clear this area before we open the door. " the space after "open"
				// is at 38, so the output is "We must clear this area before we  \nopen the door.
				// ".
				aux += " \n";    //Añadimos un retorno de carro
				// i is left unchanged, so the next pass tests the same word again, now against a
				// row that starts at that word. In the example salto becomes 34, the space at 38
				// is below 70, and "open " is copied.
				salto = i;  //Guardamos que hemos saltado de línea en el valor de i en aquel instante
			}
		}
		// For "¡Intenta escapar!" the loop copies "¡Intenta " and stops with i at 9, and
		// Substring(9) adds "escapar!". When the input ends in a space, i equals the length and
		// Substring adds an empty string.
		aux += aux1.Substring(i);	//La última palabra, si la frase no acaba en espacio
		// Every input character is kept in order and only " \n" pairs are added; this is the exact
		// string the typing loop shows one character at a time.
		return aux;
	}
}
