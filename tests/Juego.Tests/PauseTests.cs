/*
 * Pauses the player's scene with Escape or a top-left touch. It checks the copied panel, the time
 * scale, the hidden controls, each button's scene load and player handling, that a dead player
 * cannot pause, and the blood puddle on death.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : EscenaJugador
{
	Pause pausa;

	// "Pause" under "Player", with the panel it copies under the camera when paused.
	void Escena()
	{
		Jugador();
		GameObject panel = Objeto("PanelPausa");
		Objeto("TextoPause", panel.transform, typeof(TextMesh));
		string[] botones = { "Continue", "Restart", "Exit" };
		for (int i = 0; i < 3; i++)
		{
			Transform b = Objeto(botones[i], panel.transform, typeof(BoxCollider)).transform;
			// Three buttons side by side at x 0.3, 0 and -0.3, one unit below the panel's centre.
			b.localPosition = new Vector3(0.3f - 0.3f * i, -1, 0);
			b.localScale = Vector3.one * 0.2f;
		}
		pausa = Sonido("Pause", jugador.transform).AddComponent<Pause>();
		pausa.planoNegro = planoNegro;
		// The same panel six times, one per language slot.
		pausa.pausasIdiomas = Enumerable.Repeat(Host.Prefab(panel), 6).ToArray();
	}

	static void Boton(string nombre) { Clic(Camera.main.transform.Find("PanelPausa(Clone)/" + nombre).position); }
	/// <summary>
	/// True only while the life HUD, the left joystick and mouse look are all on.
	/// </summary>
	bool Visibles { get { return hud.transform.Find("Vida1").gameObject.active && GameObject.Find("LeftJoystick") && jugador.GetComponent<MouseLook>().enabled; } }

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EscapeOToqueArribaAIzquierdaPausan(bool toque)
	{
		if (toque) Host.Platform(RuntimePlatform.Android);
		Escena();
		// Screen point (50, 740) lies near the top left; the click goes one unit along its camera
		// ray.
		if (toque) Clic(Camera.main.ScreenPointToRay(new Vector3(50, 740)).GetPoint(1));
		else Pulsar(0.02f, KeyCode.Escape);
		// Pausing stops time and hides the controls; Continue restores all of it and removes the
		// panel copy.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Tengo que dirigirme  \nal parque de  \nbomberos. Es allí  \ndonde comenzaremos  \nel reportaje. ",
			Camera.main.transform.Find("PanelPausa(Clone)/TextoPause").GetComponent<TextMesh>().text);
		Assert.False(Visibles || Globals.playerControlable);
		Boton("Continue");
		Assert.True(Time.timeScale == 1 && !Camera.main.transform.Find("PanelPausa(Clone)") && Visibles && Globals.playerControlable);
	}

	// Restart saves and removes the player kept from a door crossing; Exit leaves it.
	[Theory]
	[InlineData("Restart", 1, "EscenaVacia", false)]
	[InlineData("Restart", 3, "EscenaVacia3", false)]
	[InlineData("Exit", 3, "EscenaTransicionAMenu", true)]
	public void LosBotonesCarganSuEscena(string boton, int mision, string escena, bool jugadorSigue)
	{
		Globals.mision = mision;
		Escena();
		// Kept across loads, as after a door crossing, so the test can see whether the load
		// removes it.
		Object.DontDestroyOnLoad(jugador);
		Host.Scene(escena, () => { });
		Pulsar(0.02f, KeyCode.Escape);
		Boton(boton);
		// The mission is saved at the button click, before the one-second scene change.
		Assert.Equal(mision, PlayerPrefs.GetInt("mision"));
		Host.Run(1);
		Assert.Equal(escena, Application.loadedLevelName);
		Host.Step(0.02f);
		// First Person Controls survives only after Exit.
		Assert.Equal(jugadorSigue, (bool)GameObject.Find("First Person Controls"));
	}

	// Restart from a mission: the empty scene keeps its own player, not the one the old Pause removes.
	[Fact]
	public void RestartDejaUnSoloJugador()
	{
		Escena();
		Object.DontDestroyOnLoad(jugador);
		GameObject nuevo = null;
		// The empty scene builds its own player, which must be the only one left once it goes on
		// to Mision1-Rellano.
		Host.Scene("EscenaVacia", () => nuevo = PreStageTests.EscenaVacia(1, "Rellano").player);
		Pulsar(0.02f, KeyCode.Escape);
		Boton("Restart");
		Host.Run(1.1f);
		Assert.Equal("Mision1-Rellano", Application.loadedLevelName);
		Assert.True(nuevo && !jugador);
	}

	[Fact]
	public void MuertoNoPausa()
	{
		Escena();
		Globals.jugadorMuerto = true;
		Pulsar(0.02f, KeyCode.Escape);
		Assert.False(pausa.pausado);
	}

	[Fact]
	public void MuertePlayerExtiendeElCharco()
	{
		Escena();
		Host.Asset("CharcoSangre", Host.Prefab(Clips(Objeto("CharcoSangre"), 1, "sangreSuelo 1").gameObject));
		pausa.SendMessage("muertePlayer");
		Assert.True(ArmaEnMano.IsPlaying("bajar") && !fpc.enabled);
		Host.Run(2);
		GameObject c = GameObject.Find("CharcoSangre(Clone)");
		// The puddle lies 0.034 below the camera's height and spreads at speed 0.05.
		Assert.Equal(Camera.main.transform.position.y - 0.034f, c.transform.position.y, 4);
		Assert.Equal((true, 0.05f), (c.animation.IsPlaying("sangreSuelo 1"), c.animation["sangreSuelo 1"].speed));
	}
}
