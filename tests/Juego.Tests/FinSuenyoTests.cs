/*
 * Checks FinSuenyo in the dream scene that Suenyo builds and the constructor loads before each
 * test. It covers pausing with P, the knife-man sequence setAssassin starts, and endEvent's return
 * of control leading to the blood scene. The tests use timed host runs to check clips,
 * AudioGestion channels, the player's position and controller, and the level loaded last.
 */
using UnityEngine;
using Xunit;

public class FinSuenyoTests : Escena
{
	// The dream's end scene: the music manager, the player, the knife man, the propellers, the
	// image effects and the game menu that FinSuenyo looks up.
	static void Suenyo()
	{
		AudioGestion ag = Objeto("TotalMusic", typeof(AudioGestion)).GetComponent<AudioGestion>();
		ag.musicas = new[] { Host.Clip("tema", 60), Host.Clip("earthquake", 20) };
		// There are two music clips and five effects over four channels. The tests read earthquake
		// on channel 1 and the heartbeat on channel 2.
		ag.efectos = new[] { Host.Clip("latido", 60), Host.Clip("herido", 2), Host.Clip("respiracion1", 3), Host.Clip("respiracion2", 3), Host.Clip("overkill", 3) };
		ag.canales = new AudioSource[4];
		for (int i = 0; i < 4; i++) ag.canales[i] = Objeto("Canal" + i, ag.transform, typeof(AudioSource)).audio;
		Objeto("Number1", typeof(EvManager));
		Objeto("Number2", typeof(EvManager));
		// The blur starts at 2 iterations; the blood sequence leaves it at 6.
		CamaraPrincipal().gameObject.AddComponent<FocusParams>().blurIteration = 2;
		Objeto("First Person Controls", typeof(CharacterController));
		Objeto("Brazo", Objeto("pruebaSuenyoEnemy").transform);
		Objeto("Humo");
		Clips(Objeto("Lanza"), 1, "stop", "atacar");
		Objeto("RedFocus", typeof(HW_LerpParameters_Linear_C));
		Objeto("Sangre", typeof(GUITexture));
		Clips(Objeto("personajeNoche"), 2, "correr", "idle");
		Clips(Objeto("lastimarseParado"), 1, "lastimarse");
		Clips(Objeto("lastimarseParado_SANGRE"), 1, "sangre");
		Objeto("TemporaryIAEnemy", typeof(EnemyAI));
		Clips(Objeto("HeliceInformatica1"), 1, "helicesStoping1", "helicesInformatica1");
		Clips(Objeto("HeliceInformatica2"), 1, "helicesStoping2", "helicesInformatica2");
		Objeto("Image FX (Relative)", typeof(ApplyMistScript));
		// Opciones starts inactive; after P it can be found again, with Globals.pausado set and
		// timeScale at 0.
		Objeto("Opciones", Objeto("GameMenu", typeof(GameMenu)).transform).active = false;
		Objeto("FinSuenyo", typeof(FinSuenyo));
	}

	static AudioSource Canal(int i) { return GameObject.Find("TotalMusic").GetComponent<AudioGestion>().canales[i]; }
	static Animation Anim(string n) { return GameObject.Find(n).animation; }
	static FinSuenyo Fs() { return GameObject.Find("FinSuenyo").GetComponent<FinSuenyo>(); }
	static GameObject Player() { return GameObject.Find("First Person Controls"); }

	/// <summary>
	/// Each test loads its own copy of the scene and runs one frame so the Start methods have run.
	/// </summary>
	public FinSuenyoTests()
	{
		Host.Scene("Suenyo", Suenyo);
		Host.Load("Suenyo");
		Host.Step(0.02f);
	}

	[Fact]
	public void PPausaYMuestraElMenu()
	{
		Assert.True(Anim("Lanza").IsPlaying("stop"));
		Host.Keys(KeyCode.P);
		Host.Step(0.02f);
		Assert.True(Globals.pausado);
		Assert.NotNull(GameObject.Find("Opciones"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SetAssassinLanzaLaSecuenciaDelCuchillero()
	{
		Player().transform.position = new Vector3(10, 1, 20);
		GameObject enemigo = GameObject.Find("pruebaSuenyoEnemy");
		// The knife man is switched off; by 7.3 s into the sequence it and its arm are active
		// again.
		enemigo.SetActiveRecursively(false);
		Fs().setAssassin();
		Fs().setAssassin();
		Assert.True(Anim("HeliceInformatica1").IsPlaying("helicesStoping1"));
		Assert.False(Player().GetComponent<CharacterController>().enabled);
		Assert.True(Canal(1).isPlaying && Canal(1).clip.name == "earthquake");
		Assert.True(Canal(2).isPlaying && Canal(2).clip.name == "latido");
		Host.Run(1);
		Assert.True(Anim("personajeNoche").IsPlaying("correr"));
		Host.Run(2);
		// After 3 s the player is raised to y = 3.4. At 7.3 s he is moved to (-40.5, 0, 272.5) as
		// the spear attacks.
		Assert.Equal(new Vector3(10, 3.4f, 20), Player().transform.position);
		Host.Run(4.1f);
		EnemyAI ia = GameObject.Find("TemporaryIAEnemy").GetComponent<EnemyAI>();
		Assert.Equal(0, ia.cuchillero);
		Host.Run(0.2f);
		Assert.True(Anim("Lanza").IsPlaying("atacar"));
		Assert.True(enemigo.active && enemigo.transform.Find("Brazo").gameObject.active);
		// The EnemyAI's cuchillero is still 0 at 7.1 s and becomes 1 by 7.3 s.
		Assert.Equal(1, ia.cuchillero);
		Assert.Equal(new Vector3(-40.5f, 0, 272.5f), Player().transform.position);
	}

	[Theory]
	[InlineData(0, "Suenyo")]
	[InlineData(200, "0")]
	public void EndEventDevuelveAlJugadorYLlegaALaSecuenciaDeSangre(float vidaEnemigo, string nivel)
	{
		// An enemy health of 0 ends with Suenyo reloaded; 200 ends with level "0".
		Globals.enemyHealth = vidaEnemigo;
		Fs().setAssassin();
		Host.Run(7.5f);
		AudioSource latido = Canal(2);
		Fs().SendMessage("endEvent");
		// The controller comes back between 1.96 s and 2.02 s after endEvent, with the player at y
		// = 1 again.
		Host.Run(1.96f);
		Assert.False(Player().GetComponent<CharacterController>().enabled);
		Host.Run(0.06f);
		Assert.True(Player().GetComponent<CharacterController>().enabled);
		Assert.Equal(1, Player().transform.position.y);
		Assert.True(Anim("HeliceInformatica1").IsPlaying("helicesInformatica1"));
		Assert.Null(GameObject.Find("pruebaSuenyoEnemy"));
		Assert.Null(GameObject.Find("Humo"));
		GUITexture sangre = GameObject.Find("Sangre").guiTexture;
		FocusParams foco = Camera.main.GetComponent<FocusParams>();
		Host.Run(3);
		Assert.True(sangre.enabled);
		Assert.Equal(6, foco.blurIteration);
		Assert.True(latido.clip.name == "latido" && !latido.isPlaying);
		Assert.Equal("Suenyo", Application.loadedLevelName);
		// Sangre is a new object only when the scene was reloaded, that is when the final level is
		// Suenyo.
		Assert.Equal(nivel == "Suenyo", sangre != GameObject.Find("Sangre").guiTexture);
		Host.Run(1.5f);
		Assert.Equal(nivel, Application.loadedLevelName);
	}
}
