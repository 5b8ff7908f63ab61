using System.Linq;
using UnityEngine;
using Xunit;

// The player's part of a mission scene, as the scene files hold it, with the objects its scripts find.
public abstract class EscenaJugador : Escena
{
	/// <summary>
	/// Filled by Jugador so the derived tests can read and adjust them.
	/// </summary>
	protected FirstPersonControl fpc;
	protected Status status;
	protected FinMision fin;
	protected GameObject jugador, hud, planoNegro;

	// Builds it and, unless told not to, runs it past FIN's fade-in, which holds the player still.
	protected void Jugador(string arma = "Escopeta", int numBalas = 10, bool arrancar = true)
	{
		jugador = Objeto("Player", Objeto("First Person Controls").transform, typeof(CharacterController), typeof(FirstPersonControl), typeof(Status), typeof(MouseLook));
		jugador.tag = "Player";
		Transform cam = CamaraPrincipal(jugador.transform).transform;
		// Eye height 0.78: the switch and walls are placed at this y so they sit straight ahead,
		// and the head bob and scene-load tests measure against it.
		cam.localPosition = new Vector3(0, 0.78f, 0);
		Clips(cam.gameObject, 1, "golpeRecibido", "muertePlayer");
		ModeloArma(arma).transform.parent = Objeto("Arma", cam).transform;
		Objeto("CameraDelHud", typeof(Camera));
		Transform mandos = Objeto("Dual Joysticks").transform;
		hud = Objeto("HUD");
		// Ten renderers split on spaces; Vida1 to Vida5 among them become Status's health pieces
		// below.
		foreach (string n in "AroJoystick Marcos PauseButton PauseButtonImg Vida Vida1 Vida2 Vida3 Vida4 Vida5".Split(' ')) Objeto(n, hud.transform, typeof(MeshRenderer));
		InfoMisiones info = Clips(Objeto("Info", hud.transform, typeof(MeshRenderer), typeof(InfoMisiones)), 0.5f, "FadeIn").GetComponent<InfoMisiones>();
		info.panelInfo = Clips(Objeto("panelInfo", hud.transform), 0.5f, "panelInfoON", "panelInfoOFF").gameObject;
		info.textoInfo = Objeto("TextoInfo", info.panelInfo.transform, typeof(TextMesh), typeof(MeshRenderer));
		planoNegro = Clips(Objeto("PlanoNegro", typeof(MeshRenderer)), 0.5f, "FadeIn").gameObject;
		Clips(planoNegro, 1, "FadeOut");
		Objeto("Loading", typeof(MeshRenderer)).renderer.enabled = false;
		// The sounds, and the groups the scripts pick a numbered child from.
		Transform sonidos = Objeto("Sonidos").transform;
		// Each entry is a name, or "name:count" for a group whose children are named 0 to count-1.
		// For example "Pasos:4" gives a Pasos group with children 0, 1, 2 and 3, while
		// "Respiracion:0" gives an empty group that the next loop fills.
		foreach (string n in "GolpeAlAire PuertaCerrada Muerte SonidoTextos Golpes:3 Pasos:4 AbrirPuerta:8 Damaged:4 Respiracion:0".Split(' '))
		{
			string[] p = n.Split(':');
			// Single names get a sound source straight under Sonidos; grouped names get a plain
			// parent object.
			Transform g = p.Length == 1 ? Sonido(n, sonidos).transform : Objeto(p[0], sonidos).transform;
			// The p.Length > 1 test comes first, so int.Parse is never reached for a name without
			// a count.
			for (int i = 0; p.Length > 1 && i < int.Parse(p[1]); i++) Sonido(i.ToString(), g);
		}
		// Three breathing levels under Respiracion, each with a grow and a shrink clip.
		foreach (string n in "Tranquila Intermedia Panico".Split(' ')) Clips(Sonido(n, GameObject.Find("Respiracion").transform), 1, "AudioCrece", "AudioDecrece");
		// FIN, without the end-of-mission panels (no test here goes that far).
		fin = Objeto("FIN", typeof(BoxCollider), typeof(FinMision)).GetComponent<FinMision>();
		// 100 units behind the player, so no test walks into FIN's trigger.
		fin.transform.position = new Vector3(0, 0, -100);
		fin.collider.isTrigger = true;
		fin.planoNegro = planoNegro;
		fin.finalesMisionesIdiomas = new GameObject[6];
		fin.numZombies = fin.numObjetos = fin.numCiviles = 1;
		fin.numItems = 2;
		// reservaArmas and nombreArmas are parallel arrays of three, one entry per weapon.
		fin.reservaArmas = new[] { 3, 2, 1 };
		fin.nombreArmas = new[] { "ArmaPistola", "ArmaEscopeta", "ArmaBazuka" };
		fin.vidasVbles = new[] { new VidaVble() };
		status = jugador.GetComponent<Status>();
		// Vida1 to Vida5 in that order, taken from the HUD children by name.
		status.trozosVida = Enumerable.Range(1, 5).Select(i => (MeshRenderer)hud.transform.Find("Vida" + i).renderer).ToArray();
		status.PlanoVida = Objeto("PlanoVida", cam, typeof(MeshRenderer));
		fpc = jugador.GetComponent<FirstPersonControl>();
		fpc.moveTouchPad = Objeto("LeftJoystick", mandos, typeof(Joystick), typeof(GUITexture)).GetComponent<Joystick>();
		fpc.rotateTouchPad = Objeto("RightJoystick", mandos, typeof(Joystick), typeof(GUITexture)).GetComponent<Joystick>();
		fpc.armaEquipada = arma;
		fpc.numBalas = numBalas;
		// Shots 0.25 s apart: the tests that fire twice wait 0.3 s between presses.
		fpc.fireRate = 0.25f;
		fpc.rangoAutoAIM = 1;
		fpc.armaPorDefecto = "Manos";
		fpc.PlanoNegro = planoNegro;
		// Sangre, Agujero, Chispas and Fogueo are copied on hits, so tests look for their
		// "(Clone)" objects.
		fpc.sangre = Host.Prefab(Objeto("Sangre"));
		fpc.bullet = Host.Prefab(Objeto("Agujero"));
		fpc.chispas = Host.Prefab(Objeto("Chispas"));
		fpc.fogueo = Host.Prefab(Objeto("Fogueo"));
		// The asset loaded when ammunition runs out; SinBalasCambiaALasManos expects a
		// Manos(Clone) under Arma.
		Host.Asset("Manos", Host.Prefab(ModeloArma("Manos")));
		// 0.6 s is past the 0.5-second FadeIn clip given to PlanoNegro above.
		if (arrancar) Host.Run(0.6f);
	}

	// A weapon model with the clips FirstPersonControl plays.
	protected static GameObject ModeloArma(string nombre) { return Clips(Objeto(nombre), 0.5f, "idle", "correr", "ataque", "bajar", "subir", "disparo", "disparo1", "disparo2").gameObject; }

	/// <summary>
	/// An audio source carrying a 1-second clip with the object's own name.
	/// </summary>
	protected static GameObject Sonido(string nombre, Transform padre)
	{
		GameObject s = Objeto(nombre, padre, typeof(AudioSource));
		s.audio.clip = Host.Clip(nombre, 1);
		return s;
	}

	// A zombie standing at z with its feet at y, 2.6 tall, awake.
	protected static ZombieStatus Zombie(float z, float y = -1)
	{
		// The collider and Rigidbody let raycasts and triggers see the zombie; the "Enemigo" tag
		// marks it as a target.
		GameObject e = Objeto("Zombie", typeof(BoxCollider), typeof(Rigidbody), typeof(ZombieStatus));
		e.tag = "Enemigo";
		e.transform.position = new Vector3(0, y, z);
		((BoxCollider)e.collider).center = new Vector3(0, 1.3f, 0);
		((BoxCollider)e.collider).size = new Vector3(1, 2.6f, 1);
		// One step before returning, so the zombie has run a frame before the caller reads its
		// health.
		Host.Step(0.02f);
		return e.GetComponent<ZombieStatus>();
	}

	// The workshop switch 1.5 in front of the player, with its shutter and the shutter's sound.
	protected static InterruptorTaller Interruptor()
	{
		InterruptorTaller it = Objeto("Interruptor", typeof(BoxCollider), typeof(InterruptorTaller)).GetComponent<InterruptorTaller>();
		it.tag = "Interactuable";
		// At eye height 1.5 ahead, within the 2-unit reach the melee test uses.
		it.transform.position = new Vector3(0, 0.78f, 1.5f);
		it.cierre = Clips(Objeto("Cierre"), 2, "levantarCierre", "bajarCierre");
		Sonido("Roller_Door04", it.cierre.transform);
		return it;
	}

	// Keys held for that long, then released for a frame.
	protected static void Pulsar(float segundos, params KeyCode[] teclas)
	{
		Host.Keys(teclas);
		Host.Run(segundos);
		// Keys with no arguments releases everything.
		Host.Keys();
		Host.Step(0.02f);
	}

	/// <summary>
	/// The Animation of the first weapon model under Arma, which is the one in hand.
	/// </summary>
	protected static Animation ArmaEnMano { get { return (Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation)); } }
}

public class FirstPersonControlTests : EscenaJugador
{
	[Fact]
	public void ElStickAdelanteLoMueveAdelante()
	{
		Jugador();
		Pulsar(1, KeyCode.W);
		// 16 x 1 (the larger axis) x 0.25 (inAirMultiplier) units a second, on the ground.
		Assert.Equal(new Vector3(0, 0, 4), jugador.transform.position);
	}

	[Theory]
	[InlineData(null, 1.2f)]
	[InlineData(7, 4.2f)]
	public void UnArrastreGiraLaVistaConSuSuavizado(object suavizado, float grados)
	{
		// Android, so the touch drives the view instead of the mouse.
		Host.Platform(RuntimePlatform.Android);
		Jugador();
		// The null case keeps the default smoothing: the same 30-pixel drag turns 1.2 degrees by
		// default and 4.2 with smoothing 7.
		if (suavizado != null) jugador.SendMessage("ChangeSmooth", suavizado);
		Host.Touches(new Touch(1, new Vector2(800, 600), TouchPhase.Moved) { deltaPosition = new Vector2(30, 0) });
		Host.Step(0.02f);
		Assert.Equal(grados, jugador.transform.localEulerAngles.y, 1);
	}

	// The first shot has zone 0 (no sweep yet); the sweep after it gives the next one's: head (2 or more over the feet) or lower.
	[Theory]
	[InlineData(-1.5f, 2)]
	[InlineData(0f, 1)]
	public void EscopetaDisparaConZonaYCadencia(float pies, int tirosALaCabeza)
	{
		Jugador("Escopeta", 5);
		ZombieStatus z = Zombie(5, pies);
		float salud = z.health;
		// Holding fire for 0.9 s still gives one shot, 100 damage and one bullet, so a shot needs
		// a fresh press.
		Pulsar(0.9f, KeyCode.Space);
		Assert.Equal((salud - 100, 4), (z.health, fpc.numBalas));
		Pulsar(0.3f, KeyCode.Space);
		Assert.Equal((salud - 200, 3, tirosALaCabeza), (z.health, fpc.numBalas, Globals.numDisparosCabeza));
	}

	[Fact]
	public void LaSangreDeUnImpactoSeQuitaALosDosSegundos()
	{
		Jugador();
		// Blood on, so a hit on the zombie leaves a Sangre copy.
		Globals.sangreActivada = 1;
		Zombie(5);
		Pulsar(0.1f, KeyCode.Space);
		Assert.NotNull(GameObject.Find("Sangre(Clone)"));
		Host.Run(2);
		Assert.Null(GameObject.Find("Sangre(Clone)"));
	}

	// A wall behind the enemy that the sweep passes does not take its aim away.
	[Fact]
	public void ElAutoApunteNoLoBorraLaParedDeDetras()
	{
		Jugador();
		ZombieStatus z = Zombie(5);
		// Moved 0.8 to the side so the first shot misses; the sweep then aims the second, even
		// though the wall at z 8 lies behind.
		z.transform.position = new Vector3(0.8f, -1, 5);
		Objeto("Pared", typeof(BoxCollider)).transform.position = new Vector3(0, 0.78f, 8);
		float salud = z.health;
		Pulsar(0.9f, KeyCode.Space);
		Assert.Equal(salud, z.health);
		Pulsar(0.3f, KeyCode.Space);
		Assert.Equal(salud - 100, z.health);
	}

	[Fact]
	public void EscopetaMarcaLaPared()
	{
		Jugador();
		GameObject pared = Objeto("Pared", typeof(BoxCollider));
		pared.transform.position = new Vector3(0, 0.78f, 6);
		Pulsar(0.1f, KeyCode.Space);
		// The wall is a unit box centred at z 6, so its near face is at 5.5, where the hole is
		// placed and parented.
		Assert.Equal(5.5f, pared.transform.Find("Agujero(Clone)").position.z, 1);
		Assert.NotNull(GameObject.Find("Chispas(Clone)"));
	}

	[Fact]
	public void Pistola2AlternaSusDosDisparos()
	{
		Jugador("Pistola2");
		Pulsar(0.1f, KeyCode.Space);
		Assert.True(ArmaEnMano.IsPlaying("disparo1"));
		// 0.3 s is past fireRate, so the second press fires again with the other clip.
		Host.Run(0.3f);
		Pulsar(0.1f, KeyCode.Space);
		Assert.True(ArmaEnMano.IsPlaying("disparo2"));
	}

	[Fact]
	public void SinBalasCambiaALasManos()
	{
		// One bullet: firing it empties the weapon, which is lowered and swapped.
		Jugador("Escopeta", 1);
		GameObject escopeta = GameObject.Find("Escopeta");
		Pulsar(0.1f, KeyCode.Space);
		Assert.True(escopeta.animation.IsPlaying("bajar"));
		Host.Run(0.4f);
		// The shotgun object has been destroyed by 0.4 s after lowering began.
		Assert.False(escopeta);
		Transform manos = GameObject.Find("Arma").transform.Find("Manos(Clone)");
		Assert.Equal(0.1086595f, manos.localPosition.y, 4);
		Assert.Equal((manos.gameObject, "Manos"), (fpc.armaActual, Globals.armaEquipada));
	}

	// The blow lands after the wind-up within 2 units, the second one only when the first landed;
	// with LeftControl held it kills.
	[Theory]
	[InlineData("Manos", 1.5f, 2, false)]
	[InlineData("Hacha", 1.5f, 1, false)]
	[InlineData("Manos", 3f, 0, false)]
	[InlineData("Hacha", 1.5f, 0, true)]
	public void CuerpoACuerpoGolpeaAlAlcance(string arma, float distancia, int golpes, bool control)
	{
		Jugador(arma);
		ZombieStatus z = Zombie(distancia);
		float salud = z.health;
		// KeyCode.None when Control is not held, so one set of calls serves both cases.
		KeyCode ctrl = control ? KeyCode.LeftControl : KeyCode.None;
		// Space for one step, then Control alone for one step; no damage is expected yet, because
		// the blow lands after the wind-up.
		Host.Keys(KeyCode.Space, ctrl);
		Host.Step(0.02f);
		Host.Keys(ctrl);
		Host.Step(0.02f);
		Assert.Equal(salud, z.health);
		Pulsar(1.5f, ctrl);
		// A killed zombie is destroyed, so its health is read only while it exists. For example,
		// Manos at 1.5 gives two blows and salud - 200, while Manos at 3 is out of reach and
		// leaves salud.
		Assert.Equal((control, salud - 100 * golpes), (!z, z ? z.health : salud));
		// The kill is recorded in FIN's first zombie slot only when Control was held.
		Assert.Equal(control, fin.zombiesMuertos[0]);
		Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception"));
	}

	// A press on an interactable asks for a new sweep too, so once it is out of reach the hands swing again.
	[Fact]
	public void TrasUnInteractuableVuelveAGolpear()
	{
		Jugador("Manos");
		InterruptorTaller it = Interruptor();
		Pulsar(0.02f, KeyCode.Space);
		Host.Run(1);
		Pulsar(0.02f, KeyCode.Space);
		// Two presses a second apart leave the switch raised.
		Assert.True(it.levantado);
		// The switch goes 3.6 behind the player, out of reach, and a zombie is placed 1.5 ahead.
		it.transform.position = new Vector3(0, 0.78f, -3.6f);
		ZombieStatus z = Zombie(1.5f);
		float salud = z.health;
		Host.Run(1);
		Pulsar(0.02f, KeyCode.Space);
		Host.Run(1);
		Pulsar(1.5f, KeyCode.Space);
		Assert.True(z.health < salud);
	}

	[Fact]
	public void PuertaAbiertaCargaLaTransicion()
	{
		Jugador();
		// An empty transition scene, so the door's load has something to load.
		Host.Scene("EscenaTransicion", () => { });
		Globals.puerta = "Mision1-Rellano";
		// An open door loads on a press; PuertaCerradaAvisaUnaVez leaves this false.
		Globals.puertaAbierta = true;
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(GameObject.Find("Loading").renderer.enabled && planoNegro.animation.IsPlaying("FadeOut"));
		Assert.False(GameObject.Find("LeftJoystick").guiTexture.enabled || Globals.playerControlable);
		Assert.Equal("Mision1-Rellano", Globals.destinoPuerta);
		Host.Run(2);
		Assert.Equal("EscenaTransicion", Application.loadedLevelName);
		// The player, the joysticks and FIN survive the load; the HUD does not.
		Assert.True(jugador && GameObject.Find("Dual Joysticks") && GameObject.Find("FIN") && !GameObject.Find("HUD"));
	}

	[Fact]
	public void PuertaCerradaAvisaUnaVez()
	{
		Jugador();
		Globals.puerta = "Mision1-Rellano";
		Pulsar(0.02f, KeyCode.Space);
		AudioSource aviso = GameObject.Find("PuertaCerrada").audio;
		Assert.True(aviso.isPlaying && hud.transform.Find("panelInfo").animation.IsPlaying("panelInfoON"));
		// Stopped by hand, so the second press can show that the warning is not played again.
		aviso.Stop();
		Pulsar(0.02f, KeyCode.Space);
		Assert.False(aviso.isPlaying);
	}

	[Fact]
	public void TrucosTAcelerayNTerminaLaMision()
	{
		Jugador();
		Host.Keys(KeyCode.T);
		Host.Step(0.02f);
		Assert.Equal(5, Time.timeScale);
		// No keys: T released, time goes back to normal.
		Pulsar(0.02f);
		Assert.Equal(1, Time.timeScale);
		Pulsar(0.02f, KeyCode.N);
		Assert.True(Globals.finPartida && planoNegro.animation.IsPlaying("FadeOut"));
	}

	[Fact]
	public void ElBalanceoQuedaEntre070Y085()
	{
		Jugador();
		// W stays held for 300 steps of 0.02, six seconds of walking.
		Host.Keys(KeyCode.W);
		float min = 1, max = 0;
		for (int i = 0; i < 300; i++)
		{
			Host.Step(0.02f);
			min = Mathf.Min(min, Camera.main.transform.localPosition.y);
			max = Mathf.Max(max, Camera.main.transform.localPosition.y);
		}
		Assert.True(min >= 0.7f && min < 0.75f && max > 0.8f && max <= 0.85f);
	}

	[Theory]
	[InlineData("Mision3-PisoMedeiros", 3, 0f, 0f)]
	[InlineData("Mision14-ParkingPiso1", 14, 0.1f, 70f)]
	[InlineData("01-Menu", 1, 0.3f, 45f)]
	public void OnLevelWasLoadedAjustaElControlador(string escena, int mision, float escalon, float pendiente)
	{
		Globals.mision = mision;
		Globals.escenaCargada = escena;
		// The player is built without running, and the camera is raised to 2 so the test can see
		// whether loading resets it.
		Host.Scene(escena, () => { Jugador(arrancar: false); Camera.main.transform.localPosition = new Vector3(0, 2, 0); });
		Application.LoadLevel(escena);
		Host.Step(0.02f);
		CharacterController cc = jugador.GetComponent<CharacterController>();
		// Each scene has its own step offset and slope limit; for example Mision14-ParkingPiso1
		// gets 0.1 and 70.
		Assert.Equal(new Vector2(escalon, pendiente), new Vector2(cc.stepOffset, cc.slopeLimit));
		// In 01-Menu the camera keeps the height of 2; any other scene puts it back to 0.78.
		Assert.Equal(escena == "01-Menu" ? 2 : 0.78f, Camera.main.transform.localPosition.y);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SinControlOTrasOnEndGameNadaSeMueve(bool finDeJuego)
	{
		Jugador();
		if (finDeJuego) jugador.SendMessage("OnEndGame");
		else Globals.playerControlable = false;
		Pulsar(1, KeyCode.W, KeyCode.Space);
		Assert.Equal((Vector3.zero, 10), (jugador.transform.position, fpc.numBalas));
		// Only OnEndGame also turns off both touch pads; clearing playerControlable leaves them
		// on.
		Assert.Equal(finDeJuego, !fpc.moveTouchPad.enabled && !fpc.rotateTouchPad.enabled);
	}
}
