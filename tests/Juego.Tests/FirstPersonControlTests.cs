using System.Linq;
using UnityEngine;
using Xunit;

// The player's part of a mission scene, as the scene files hold it: "First Person Controls" > "Player"
// (CharacterController, FirstPersonControl, Status, MouseLook) > "Main Camera" > "Arma" > the weapon;
// "Dual Joysticks", HUD with "Info", FIN, the black plane and the sound objects the scripts find.
public abstract class EscenaJugador : Escena
{
	protected FirstPersonControl fpc;
	protected Status status;
	protected FinMision fin;
	protected GameObject jugador, hud, planoNegro;

	protected FirstPersonControl Jugador(string arma = "Escopeta", int numBalas = 10)
	{
		Host.Echo = System.Environment.GetEnvironmentVariable("ECO") != null;
		GameObject raiz = Objeto("First Person Controls");
		jugador = Objeto("Player", raiz.transform, typeof(CharacterController), typeof(FirstPersonControl), typeof(Status), typeof(MouseLook));
		jugador.tag = "Player";
		Camera camara = CamaraPrincipal(jugador.transform);
		camara.transform.localPosition = new Vector3(0, 0.78f, 0);
		Clips(camara.gameObject, 1, "golpeRecibido", "muertePlayer");
		Modelo(arma).transform.parent = Objeto("Arma", camara.transform).transform;
		GameObject planoVida = Objeto("PlanoVida", camara.transform, typeof(MeshRenderer));
		Objeto("CameraDelHud", typeof(Camera));

		GameObject mandos = Objeto("Dual Joysticks");
		Joystick izq = Objeto("LeftJoystick", mandos.transform, typeof(Joystick), typeof(GUITexture)).GetComponent<Joystick>();
		Joystick der = Objeto("RightJoystick", mandos.transform, typeof(Joystick), typeof(GUITexture)).GetComponent<Joystick>();

		hud = Objeto("HUD");
		foreach (string n in new[] { "AroJoystick", "Marcos", "PauseButton", "PauseButtonImg", "Vida", "Vida1", "Vida2", "Vida3", "Vida4", "Vida5" })
			Objeto(n, hud.transform, typeof(MeshRenderer));
		GameObject panelInfo = Objeto("panelInfo", hud.transform);
		Clips(panelInfo, 0.5f, "panelInfoON", "panelInfoOFF");
		GameObject info = Objeto("Info", hud.transform, typeof(MeshRenderer), typeof(InfoMisiones));
		Clips(info, 0.5f, "FadeIn");
		InfoMisiones im = info.GetComponent<InfoMisiones>();
		im.panelInfo = panelInfo;
		im.textoInfo = Objeto("TextoInfo", panelInfo.transform, typeof(TextMesh), typeof(MeshRenderer));

		planoNegro = Objeto("PlanoNegro", typeof(MeshRenderer));
		Clips(planoNegro, 0.5f, "FadeIn");
		Clips(planoNegro, 1, "FadeOut");
		Objeto("Loading", typeof(MeshRenderer)).renderer.enabled = false;

		GameObject sonidos = Objeto("Sonidos");
		foreach (string n in new[] { "GolpeAlAire", "PuertaCerrada", "Muerte", "SonidoTextos" }) Sonido(n, sonidos.transform);
		foreach (string n in new[] { "Golpes:3", "Pasos:4", "AbrirPuerta:8", "Damaged:4" })
		{
			GameObject g = Objeto(n.Split(':')[0], sonidos.transform);
			for (int i = 0; i < int.Parse(n.Split(':')[1]); i++) Sonido(i.ToString(), g.transform);
		}
		GameObject resp = Objeto("Respiracion", sonidos.transform);
		foreach (string n in new[] { "Tranquila", "Intermedia", "Panico" }) Clips(Sonido(n, resp.transform), 1, "AudioCrece", "AudioDecrece");

		// FIN, with the end-of-mission panel it copies.
		GameObject panel = Objeto("FinalMision", typeof(AudioSource));
		panel.audio.clip = Host.Clip("final", 1);
		Clips(Objeto("Cleared", panel.transform), 0.5f, "clearedFailedIN");
		Clips(Objeto("Failed", panel.transform), 0.5f, "clearedFailedIN");
		Clips(Objeto("FondoTexto", panel.transform), 0.5f, "clearedFailed2IN");
		Objeto("Texto", panel.transform, typeof(TextMesh));
		foreach (string n in new[] { "NextLevel:nextIN", "Restart:restartIN", "ToMainMenu:exitIN" })
			Clips(Objeto(n.Split(':')[0], panel.transform, typeof(BoxCollider)), 0.5f, n.Split(':')[1], "BrilloTextosMenu").gameObject.collider.enabled = false;
		Host.Prefab(panel);
		fin = Objeto("FIN", typeof(BoxCollider), typeof(FinMision)).GetComponent<FinMision>();
		fin.transform.position = new Vector3(0, 0, -100);
		fin.collider.isTrigger = true;
		fin.planoNegro = planoNegro;
		fin.finalesMisionesIdiomas = Enumerable.Repeat(panel, 6).ToArray();
		fin.numZombies = 1; fin.numItems = 2; fin.numObjetos = 1; fin.numCiviles = 1;
		fin.reservaArmas = new[] { 3, 2, 1 };
		fin.nombreArmas = new[] { "ArmaPistola", "ArmaEscopeta", "ArmaBazuka" };
		fin.vidasVbles = new[] { new VidaVble() };

		status = jugador.GetComponent<Status>();
		status.trozosVida = Enumerable.Range(1, 5).Select(i => (MeshRenderer)hud.transform.Find("Vida" + i).renderer).ToArray();
		status.PlanoVida = planoVida;

		fpc = jugador.GetComponent<FirstPersonControl>();
		fpc.moveTouchPad = izq;
		fpc.rotateTouchPad = der;
		fpc.armaEquipada = arma;
		fpc.numBalas = numBalas;
		fpc.fireRate = 0.25f;
		fpc.rangoAutoAIM = 1;
		fpc.armaPorDefecto = "Manos";
		fpc.PlanoNegro = planoNegro;
		fpc.shot = Host.Clip("disparo", 0.5f);
		fpc.sangre = Host.Prefab(Objeto("Sangre"));
		fpc.bullet = Host.Prefab(Objeto("Agujero"));
		fpc.chispas = Host.Prefab(Objeto("Chispas"));
		fpc.fogueo = Host.Prefab(Objeto("Fogueo"));
		Host.Asset("Manos", Host.Prefab(Modelo("Manos")));
		Host.Asset("BrazosMujer/Manos", Host.Prefab(Modelo("ManosMujer")));
		return fpc;
	}

	// A weapon model with the clips FirstPersonControl plays.
	protected static GameObject Modelo(string nombre)
	{
		GameObject m = Objeto(nombre);
		Clips(m, 0.5f, "idle", "correr", "ataque", "bajar", "subir", "disparo", "disparo1", "disparo2");
		return m;
	}

	protected static GameObject Sonido(string nombre, Transform padre)
	{
		GameObject s = Objeto(nombre, padre, typeof(AudioSource));
		s.audio.clip = Host.Clip(nombre, 1);
		return s;
	}

	// A zombie standing at z with its feet at y, as tall as alto.
	protected static ZombieStatus Zombie(float z, float y = -1, float alto = 2.6f)
	{
		GameObject e = Objeto("Zombie", typeof(BoxCollider), typeof(Rigidbody), typeof(ZombieStatus));
		e.tag = "Enemigo";
		e.transform.position = new Vector3(0, y, z);
		BoxCollider c = (BoxCollider)e.collider;
		c.center = new Vector3(0, alto / 2, 0);
		c.size = new Vector3(1, alto, 1);
		return e.GetComponent<ZombieStatus>();
	}

	// Keys held for that long, then released for a frame.
	protected static void Pulsar(float segundos, params KeyCode[] teclas)
	{
		Host.Keys(teclas);
		Host.Run(segundos);
		Host.Keys();
		Host.Step(0.02f);
	}

	protected static Animation ArmaEnMano { get { return (Animation)GameObject.Find("Arma").GetComponentInChildren(typeof(Animation)); } }
}

public class FirstPersonControlTests : EscenaJugador
{
	[Fact]
	public void ElStickHaciaDelanteMueveAlJugadorHaciaDelante()
	{
		Jugador();
		Host.Run(0.6f);
		Pulsar(1, KeyCode.W);
		// 16 x 1 (the larger axis) x 0.25 (inAirMultiplier) units a second, on the ground.
		Assert.Equal(4, jugador.transform.position.z, 1);
		Assert.Equal(0, jugador.transform.position.y, 3);
		Assert.Equal(0, jugador.transform.position.x, 3);
	}

	[Theory]
	[InlineData(null, 1.2f)]
	[InlineData(7, 4.2f)]
	public void UnArrastreGiraLaVistaConSuSuavizado(object suavizado, float grados)
	{
		Host.Platform(RuntimePlatform.Android);
		Jugador();
		Host.Run(0.6f);
		if (suavizado != null) jugador.SendMessage("ChangeSmooth", suavizado);
		Host.Touches(new Touch(1, new Vector2(800, 600), TouchPhase.Moved) { deltaPosition = new Vector2(30, 0) });
		Host.Step(0.02f);
		Host.Touches();
		Assert.Equal(grados, jugador.transform.localEulerAngles.y, 1);
	}

	// The first shot goes with zone 0 (no sweep has run yet); the sweep after it gives the zone of
	// the next one: the head (2 or more above the feet) or lower.
	[Theory]
	[InlineData(-1.5f, 2)]
	[InlineData(0f, 1)]
	public void EscopetaDisparaAlEnemigoConLaZonaYLaCadencia(float pies, int tirosALaCabeza)
	{
		Jugador("Escopeta", 5);
		ZombieStatus z = Zombie(5, pies);
		Host.Run(0.6f);
		float salud = z.health;
		Pulsar(0.9f, KeyCode.Space);
		Assert.Equal(salud - 100, z.health);
		Assert.Equal(4, fpc.numBalas);
		Assert.True(Registrado("Zombie"));
		Pulsar(0.3f, KeyCode.Space);
		Assert.Equal(salud - 200, z.health);
		Assert.Equal(3, fpc.numBalas);
		Assert.Equal(tirosALaCabeza, Globals.numDisparosCabeza);
		Assert.True(ArmaEnMano.IsPlaying("disparo"));
	}

	[Fact]
	public void EscopetaDejaUnaMarcaEnLaPared()
	{
		Jugador();
		GameObject pared = Objeto("Pared", typeof(BoxCollider));
		pared.transform.position = new Vector3(0, 0.78f, 6);
		Host.Run(0.6f);
		Pulsar(0.1f, KeyCode.Space);
		Transform marca = pared.transform.Find("Agujero(Clone)");
		Assert.NotNull(marca);
		Assert.Equal(5.5f, marca.position.z, 1);
		Assert.NotNull(GameObject.Find("Chispas(Clone)"));
		Host.Run(10);
		Assert.Null(pared.transform.Find("Agujero(Clone)"));
	}

	[Fact]
	public void Pistola2AlternaSusDosDisparos()
	{
		Jugador("Pistola2");
		Host.Run(0.6f);
		Pulsar(0.1f, KeyCode.Space);
		Assert.True(ArmaEnMano.IsPlaying("disparo1"));
		Host.Run(0.3f);
		Pulsar(0.1f, KeyCode.Space);
		Assert.True(ArmaEnMano.IsPlaying("disparo2"));
		Assert.Equal(8, fpc.numBalas);
	}

	[Theory]
	[InlineData(false, "Manos(Clone)", 0.1086595f)]
	[InlineData(true, "ManosMujer(Clone)", -0.6245632f)]
	public void SinBalasCambiaALasManos(bool mujer, string modelo, float altura)
	{
		Globals.pnjFemenino = mujer;
		Jugador("Escopeta", 1);
		GameObject escopeta = GameObject.Find("Escopeta");
		Host.Run(0.6f);
		Pulsar(0.1f, KeyCode.Space);
		Assert.Equal(0, fpc.numBalas);
		Assert.True(escopeta.animation.IsPlaying("bajar"));
		Assert.True(Globals.cambiandoArma);
		Host.Run(0.4f);
		Assert.False(escopeta);
		Transform manos = GameObject.Find("Arma").transform.Find(modelo);
		Assert.Equal(altura, manos.localPosition.y, 4);
		Assert.Same(manos.gameObject, fpc.armaActual);
		Assert.Equal("Manos", Globals.armaEquipada);
		Assert.False(Globals.cambiandoArma);
	}

	// Melee: the hit comes after the wind-up within 2 units; the second blow only when the first landed.
	[Theory]
	[InlineData("Manos", 1.5f, 2)]
	[InlineData("Hacha", 1.5f, 1)]
	[InlineData("Manos", 3f, 0)]
	public void CuerpoACuerpoGolpeaAlAlcance(string arma, float distancia, int golpes)
	{
		Jugador(arma);
		ZombieStatus z = Zombie(distancia);
		Host.Run(0.6f);
		float salud = z.health;
		Pulsar(0.02f, KeyCode.Space);
		Assert.Equal(salud, z.health);
		Host.Run(1.5f);
		Assert.Equal(salud - 100 * golpes, z.health);
		Assert.Equal(golpes > 0, Registrado("Warning: Gancho!!"));
	}

	[Fact]
	public void ConControlIzquierdoElGolpeMataAlEnemigo()
	{
		Jugador("Hacha");
		ZombieStatus z = Zombie(1.5f);
		Host.Run(0.6f);
		Host.Keys(KeyCode.Space, KeyCode.LeftControl);
		Host.Step(0.02f);
		Host.Keys(KeyCode.LeftControl);
		Host.Run(0.5f);
		Assert.False(z);
		Assert.True(fin.zombiesMuertos[0]);
		Assert.Equal(1, Globals.numZombies);
	}

	[Fact]
	public void EnUnaPuertaAbiertaFundeYCargaLaTransicion()
	{
		Jugador();
		Host.Scene("EscenaTransicion", () => { });
		Host.Run(0.6f);
		Globals.puerta = "Mision1-Rellano";
		Globals.puertaAbierta = true;
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(GameObject.Find("Loading").renderer.enabled);
		Assert.False(GameObject.Find("LeftJoystick").guiTexture.enabled);
		Assert.True(planoNegro.animation.IsPlaying("FadeOut"));
		Assert.False(Globals.playerControlable);
		Assert.Equal("Mision1-Rellano", Globals.destinoPuerta);
		Host.Run(2);
		Assert.Equal("EscenaTransicion", Application.loadedLevelName);
		Assert.True(jugador && GameObject.Find("Dual Joysticks") && GameObject.Find("FIN"));
		Assert.False(GameObject.Find("HUD"));
		Assert.Equal(0.1f, jugador.GetComponent<CharacterController>().stepOffset);
	}

	[Fact]
	public void EnUnaPuertaCerradaAvisaUnaVez()
	{
		Jugador();
		Host.Run(0.6f);
		Globals.puerta = "Mision1-Rellano";
		Globals.puertaNumFrase = 7;
		Pulsar(0.02f, KeyCode.Space);
		AudioSource aviso = GameObject.Find("PuertaCerrada").audio;
		Assert.True(aviso.isPlaying);
		Assert.True(hud.transform.Find("panelInfo").animation.IsPlaying("panelInfoON"));
		aviso.Stop();
		Pulsar(0.02f, KeyCode.Space);
		Assert.False(aviso.isPlaying);
		Assert.Equal(10, fpc.numBalas);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void TrucosTAcelerayNTerminaLaMision()
	{
		Jugador();
		Host.Run(0.6f);
		Host.Keys(KeyCode.T);
		Host.Step(0.02f);
		Assert.Equal(5, Time.timeScale);
		Pulsar(0.02f);
		Assert.Equal(1, Time.timeScale);
		Pulsar(0.02f, KeyCode.N);
		Host.Run(1.1f);
		Assert.True(Globals.finPartida);
		Assert.Equal(2, Globals.mision);
	}

	[Fact]
	public void ElBalanceoDeLaCabezaQuedaEntre070Y085()
	{
		Jugador();
		Host.Run(0.6f);
		Host.Keys(KeyCode.W);
		float min = 1, max = 0;
		for (int i = 0; i < 300; i++)
		{
			Host.Step(0.02f);
			float y = Camera.main.transform.localPosition.y;
			min = Mathf.Min(min, y);
			max = Mathf.Max(max, y);
		}
		Assert.InRange(min, 0.7f, 0.75f);
		Assert.InRange(max, 0.8f, 0.85f);
	}

	[Theory]
	[InlineData("Mision3-PisoMedeiros", 3, 0f, 0f)]
	[InlineData("Mision14-ParkingPiso1", 14, 0.1f, 70f)]
	[InlineData("Mision6-Taller", 6, 0.1f, 70f)]
	[InlineData("01-Menu", 1, 0.3f, 45f)]
	public void AlCargarLaEscenaAjustaElControlador(string escena, int mision, float escalon, float pendiente)
	{
		Globals.mision = mision;
		Globals.escenaCargada = escena;
		Host.Scene(escena, () => { Jugador(); Camera.main.transform.localPosition = new Vector3(0, 2, 0); });
		Host.Load(escena);
		CharacterController cc = jugador.GetComponent<CharacterController>();
		Assert.Equal(escalon, cc.stepOffset);
		Assert.Equal(pendiente, cc.slopeLimit);
		Assert.Equal(escena == "01-Menu" ? 2 : 0.78f, Camera.main.transform.localPosition.y);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(0, false)]
	public void UnGolpeDeEnemigoSangraSiLaSangreEstaActivada(int sangre, bool hay)
	{
		Globals.sangreActivada = sangre;
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 11);
		GameObject s = GameObject.Find("Sangre(Clone)");
		Assert.Equal(hay, s != null);
		if (hay) Assert.Equal(new Vector3(0, 0.5f, 0.4f), s.transform.position);
	}

	[Fact]
	public void OnEndGameParaAlJugador()
	{
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("OnEndGame");
		Pulsar(0.5f, KeyCode.W, KeyCode.Space);
		Assert.Equal(0, jugador.transform.position.z);
		Assert.Equal(10, fpc.numBalas);
		Assert.False(fpc.moveTouchPad.enabled);
		Assert.False(fpc.rotateTouchPad.enabled);
	}

	[Fact]
	public void SinControlNadaSeMueveNiDispara()
	{
		Jugador();
		ZombieStatus z = Zombie(5);
		Host.Run(0.6f);
		float salud = z.health;
		Globals.playerControlable = false;
		Pulsar(1, KeyCode.W, KeyCode.Space);
		Assert.Equal(0, jugador.transform.position.z);
		Assert.Equal(10, fpc.numBalas);
		Assert.Equal(salud, z.health);
	}
}
