using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : EscenaJugador
{
	Pause pausa;

	// "Pause" under "Player", with the pause panel it copies under the camera when paused.
	void Escena()
	{
		Jugador();
		GameObject panel = Objeto("PanelPausa");
		Objeto("TextoPause", panel.transform, typeof(TextMesh));
		string[] botones = { "Continue", "Restart", "Exit" };
		for (int i = 0; i < botones.Length; i++)
		{
			Transform b = Objeto(botones[i], panel.transform, typeof(BoxCollider)).transform;
			b.localPosition = new Vector3(0.3f - 0.3f * i, -1, 0);
			b.localScale = Vector3.one * 0.2f;
		}
		Host.Prefab(panel);
		pausa = Sonido("Pause", jugador.transform).AddComponent<Pause>();
		pausa.planoNegro = planoNegro;
		pausa.pausasIdiomas = Enumerable.Repeat(panel, 6).ToArray();
		Host.Run(0.6f);
	}

	static void Boton(string nombre) { Clic(Camera.main.transform.Find("PanelPausa(Clone)/" + nombre).position); }

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void EscapeOElToqueArribaAIzquierdaPausanYContinueSigue(bool toque)
	{
		if (toque) Host.Platform(RuntimePlatform.Android);
		Escena();
		if (toque)
		{
			Host.Mouse(new Vector3(50, 740), 0);
			Host.Step(0.02f);
			Host.Mouse(new Vector3(50, 740));
		}
		else Host.Keys(KeyCode.Escape);
		Host.Step(0.02f);
		Host.Keys();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Tengo que dirigirme  \nal parque de  \nbomberos. Es allí  \ndonde comenzaremos  \nel reportaje. ",
			Camera.main.transform.Find("PanelPausa(Clone)/TextoPause").GetComponent<TextMesh>().text);
		Assert.False(hud.transform.Find("Vida1").gameObject.active);
		Assert.False(GameObject.Find("Dual Joysticks"));
		Assert.False(jugador.GetComponent<MouseLook>().enabled);
		Assert.False(Globals.playerControlable);
		Boton("Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Camera.main.transform.Find("PanelPausa(Clone)"));
		Assert.True(hud.transform.Find("Vida1").gameObject.active && GameObject.Find("LeftJoystick"));
		Assert.True(jugador.GetComponent<MouseLook>().enabled && Globals.playerControlable);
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
		Object.DontDestroyOnLoad(jugador);
		Host.Scene(escena, () => { });
		Pulsar(0.02f, KeyCode.Escape);
		Boton(boton);
		Assert.Equal(mision, PlayerPrefs.GetInt("mision"));
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.Equal(escena, Application.loadedLevelName);
		Assert.Equal(escena, Globals.escenaCargada);
		Host.Step(0.02f);
		Assert.Equal(jugadorSigue, (bool)GameObject.Find("First Person Controls"));
	}

	[Fact]
	public void MuertoNoPausa()
	{
		Escena();
		Globals.jugadorMuerto = true;
		Pulsar(0.02f, KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.False(pausa.pausado);
	}

	[Fact]
	public void MuertePlayerBajaElArmaYExtiendeElCharco()
	{
		Escena();
		GameObject charco = Objeto("CharcoSangre");
		Clips(charco, 1, "sangreSuelo 1");
		Host.Asset("CharcoSangre", Host.Prefab(charco));
		pausa.SendMessage("muertePlayer");
		Assert.True(ArmaEnMano.IsPlaying("bajar"));
		Assert.False(fpc.enabled);
		Host.Run(2);
		GameObject c = GameObject.Find("CharcoSangre(Clone)");
		Assert.Equal(Camera.main.transform.position.y - 0.034f, c.transform.position.y, 4);
		Assert.True(c.animation.IsPlaying("sangreSuelo 1"));
		Assert.Equal(0.05f, c.animation["sangreSuelo 1"].speed);
	}
}
