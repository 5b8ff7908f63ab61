/*
 * Builds the "EscenaVacia" scene in code and checks how PreStage and the gestor move from the
 * mission title and briefing into play. EscenaVacia first creates the player, FIN, the joysticks
 * and the disabled PreStage. It then registers both scenes with Host, so the gestor can load the
 * mission scene "Mision<N>-<lugar>". Each test advances the host clock and checks a sequence: the
 * title, then the briefing text typed letter by letter, then the hand-over to play. At the
 * hand-over PreStage is gone, the player controls are back and FinMision is enabled.
 * Globals.mision is set before anything is built, so every component reads that mission number
 * from the start.
 */
using UnityEngine;
using Xunit;

public class PreStageTests : Escena
{
	// "EscenaVacia" as its scene file holds it: the player, FIN, the joysticks, the disabled PreStage
	// with its camera, panels and loading screen, and the gestor that loads "Mision<N>-<lugar>".
	internal static GestorEscenaVacia EscenaVacia(int mision, string lugar, System.Action escenaMision = null)
	{
		Globals.mision = mision;
		GameObject mandos = Objeto("Dual Joysticks");
		// Both joystick textures start disabled, as they would be before play begins.
		Objeto("LeftJoystick", mandos.transform, typeof(GUITexture)).guiTexture.enabled = false;
		Objeto("RightJoystick", mandos.transform, typeof(GUITexture)).guiTexture.enabled = false;
		GameObject controles = Objeto("First Person Controls");
		Objeto("Player", controles.transform, typeof(MouseLook));
		FinMision fin = Objeto("FIN", typeof(FinMision)).GetComponent<FinMision>();
		// FinMision starts disabled; the tests expect it to be enabled once PreStage hands over to
		// play.
		fin.enabled = false;
		fin.finalesMisionesIdiomas = new GameObject[6];
		fin.numZombies = 4;

		Transform pre = Objeto("PreStage", typeof(PreStage)).transform;
		// PreStage starts disabled too; the tests never enable it themselves, so its later
		// activity comes from the gestor.
		pre.GetComponent<PreStage>().enabled = false;
		Clips(Objeto("CameraPreStage", pre, typeof(Camera)), 1, "CameraPreStageIN", "CameraPreStageIDLE", "CameraPreStageOUT");
		Clips(Objeto("PlanoNegroPreStage", pre), 1, "FadeIn", "FadeOut");
		Clips(Objeto("MisionFondo", pre), 0.5f, "stageIN", "stageOUT");
		Clips(Objeto("Mision", pre, typeof(MeshRenderer), typeof(TextMesh)), 0.3f, "FadeIn", "FadeOut");
		Clips(Objeto("InfoMisionFondo", pre), 0.5f, "infoStageIN", "FadeIn");
		Clips(Objeto("InfoMision", pre, typeof(MeshRenderer), typeof(TextMesh)), 0.3f, "FadeIn");
		Clips(Objeto("personajePreStage", pre), 2, "idle", "hablar");
		Objeto("SonidoTextosPreGame", pre, typeof(AudioSource)).audio.clip = Host.Clip("teclas", 60);
		// The loading screen renderer starts hidden, and the first test checks that it is still
		// hidden after the hand-over.
		Objeto("Loading", pre, typeof(MeshRenderer)).renderer.enabled = false;

		GestorEscenaVacia gestor = Objeto("GestorEscenaVacia", typeof(GestorEscenaVacia)).GetComponent<GestorEscenaVacia>();
		gestor.player = controles;
		gestor.fin = fin.gameObject;
		gestor.lugarInicial = lugar;
		// For mission 1 at "Rellano" the key is "Mision1-Rellano". When escenaMision is null, an
		// empty builder is registered, so loading the scene still works but adds nothing.
		Host.Scene("Mision" + mision + "-" + lugar, escenaMision ?? (() => { }));
		// The empty scene is registered under its own name with no contents, so it can be loaded
		// as well.
		Host.Scene("EscenaVacia", () => { });
		return gestor;
	}

	[Fact]
	public void Mision1PresentaTituloYBriefingYDaPasoAlJuego()
	{
		EscenaVacia(1, "Rellano");
		// A single short step is enough for the title text to be set.
		Host.Step(0.02f);
		TextMesh titulo = GameObject.Find("Mision").GetComponent<TextMesh>();
		TextMesh info = GameObject.Find("InfoMision").GetComponent<TextMesh>();
		Renderer cargando = GameObject.Find("Loading").renderer;
		Assert.Equal("1- Comienza la aventura", titulo.text);
		// The player controls cannot be found while the title and briefing play, so the player is
		// out of the scene during PreStage.
		Assert.False(GameObject.Find("First Person Controls"));
		// By about 1.9 s only the first letter of the briefing has been typed.
		Host.Run(1.9f);
		Assert.Equal("E", info.text);
		Host.Run(0.5f, 0.05f);
		Assert.Equal("Esta noche ", info.text);
		// Eight seconds later the whole briefing is typed, with its line breaks, and PreStage
		// still exists.
		Host.Run(8);
		Assert.Equal("Esta noche hay que  \nhacer un buen  \nreportaje. Espero  \nencontar material  \nsuficiente para grabar  \nalgo interesante. ", info.text);
		Assert.True(GameObject.Find("PreStage"));
		// Seven more seconds cover the exit, after which the controls are found again and PreStage
		// no longer is.
		Host.Run(7);
		Assert.True(GameObject.Find("First Person Controls"));
		Assert.True(GameObject.Find("FIN").GetComponent<FinMision>().enabled);
		Assert.False(cargando.enabled);
		Assert.False(GameObject.Find("PreStage"));
		// With invertirEjeY left unset, MouseLook keeps sentido at 1.
		Assert.Equal(1, GameObject.Find("Player").GetComponent<MouseLook>().sentido);
		SinExcepciones();
	}

	// Mission 14 switches on the respawns "0"-"3" and Evento16 at the end; inverted Y inverts MouseLook.
	[Fact]
	public void Mision14ActivaRespawnsYEvento16YEjeInvertido()
	{
		// Inverting the Y axis is what turns sentido into -1 below.
		Globals.invertirEjeY = 1;
		EscenaVacia(14, "Parking", EventoPreStageTests.Mision14);
		Host.Run(1);
		Transform evento = GameObject.Find("Evento16").transform;
		// The Evento16 zombie and respawn "2" stay inactive while PreStage is running.
		Assert.False(evento.Find("Zombie").gameObject.active);
		Assert.False(GameObject.Find("2").GetComponent<EnemigoRespawn>().enabled);
		Host.Run(20);
		Assert.False(GameObject.Find("PreStage"));
		Assert.True(evento.Find("Zombie").gameObject.active);
		for (int i = 0; i < 4; i++) Assert.True(GameObject.Find(i.ToString()).GetComponent<EnemigoRespawn>().enabled);
		// Because invertirEjeY is 1, sentido is -1 once play starts.
		Assert.Equal(-1, GameObject.Find("Player").GetComponent<MouseLook>().sentido);
		SinExcepciones();
	}
}
