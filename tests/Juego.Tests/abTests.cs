/*
 * Builds the main menu in code and checks the ab script on the camera: loading saved values,
 * moving between the five submenus, the options, the difficulties, continuing and the challenge.
 * Menu places each button of each submenu at its own spot in front of the camera, so Clic can hit
 * it by position. It also gives the camera its travelling clips and creates the stat texts.
 * Guardar writes a saved game to PlayerPrefs before the menu is built. Tests wait 0.6 s after
 * building, then click through buttons with Clics, which waits for each clip to finish. Unselected
 * options are drawn with alpha 0.5 and selected ones with alpha 1.
 */
using UnityEngine;
using Xunit;

public class abTests : Escena
{
	// The buttons of the five submenus (main, story, difficulty, options, records), under "Botones/<n>".
	static readonly string[][] submenus = {
		new[] { "History", "Options", "Records" },
		new[] { "New Game", "Continue", "Challenge", "Back1" },
		new[] { "Normal", "ZombieKiller", "GodOfSlaughter", "Back2" },
		new[] { "Little", "Heavy", "Yes", "No", "Back3" },
		new[] { "Back4" } };

	// The menu scene: the camera holds the menu script and its travelling clips; the buttons stand in front of it;
	// the two harder difficulties start locked.
	static ab Menu()
	{
		// The menu script sits on the main camera, whose animation plays the ON and OFF travelling
		// clips.
		GameObject camara = CamaraPrincipal().gameObject;
		Clips(camara, 1, "HistoryON", "HistoryOFF", "NewGameON", "NewGameOFF", "OptionsON", "OptionsOFF", "RecordsON", "RecordsOFF");
		ab menu = camara.AddComponent<ab>();
		menu.planoNegro = Objeto("PlanoNegro");
		Clips(menu.planoNegro, 1, "FadeIn", "FadeOut");
		menu.botones = Objeto("Botones");
		for (int i = 0; i < submenus.Length; i++)
		{
			Transform submenu = Objeto(i.ToString(), menu.botones.transform).transform;
			for (int j = 0; j < submenus[i].Length; j++)
			{
				GameObject b = Objeto(submenus[i][j], submenu, typeof(BoxCollider), typeof(MeshRenderer));
				// Columns are 2 units apart and rows 1.5 apart; for example, Back1 (submenu 1,
				// button 3) sits at (2, 1.5, 10).
				b.transform.position = new Vector3(j * 2 - 4, 3 - i * 1.5f, 10);
				// Alpha 0.5 is the look of an unselected option.
				b.renderer.material.color = new Color(1, 1, 1, 0.5f);
				Clips(b, 1, "seleccionado", "transparenteON", "BrilloTextosMenu");
			}
		}
		// Locked difficulties cannot be clicked until the saved unlock level opens them.
		Boton("ZombieKiller").collider.enabled = Boton("GodOfSlaughter").collider.enabled = false;
		menu.stats = new TextMesh[7];
		for (int i = 0; i < 7; i++) menu.stats[i] = Objeto("Stat" + i, typeof(TextMesh)).GetComponent<TextMesh>();
		menu.travellingCam = Host.Clip("travelling", 2);
		menu.shot = Host.Clip("shot", 0.5f);
		menu.reload = Host.Clip("reload", 0.5f);
		return menu;
	}

	static GameObject Boton(string nombre) { return GameObject.Find(nombre); }

	/// <summary>
	/// Saves a game; the zombie count is always 40, and blood and inverted Y default to on and off.
	/// </summary>
	static void Guardar(int mision, int tiempoTotal, int desbloqueada, int sangre = 1, int invertir = 0)
	{
		PlayerPrefs.SetInt("mision", mision);
		PlayerPrefs.SetInt("tiempoTotal", tiempoTotal);
		PlayerPrefs.SetInt("dificultadDesbloqueada", desbloqueada);
		PlayerPrefs.SetInt("numZombies", 40);
		PlayerPrefs.SetInt("sangreActivada", sangre);
		PlayerPrefs.SetInt("invertirEjeY", invertir);
	}

	// Clicks each button in turn, letting each menu clip end.
	static void Clics(params string[] botones)
	{
		foreach (string b in botones)
		{
			Clic(Boton(b).transform.position);
			// 1.1 s lets each one-second clip finish before the next click.
			Host.Run(1.1f);
		}
	}

	[Fact]
	public void ConPartidaGuardadaMuestraLasEstadisticasYContinuaLaMision()
	{
		Guardar(5, 3725, 2);
		ab menu = Menu();
		Host.Run(0.6f);
		Assert.Equal(5, Globals.mision);
		Assert.Equal(3725, Globals.tiempoTotal);
		// An unlock level of 2 enables both harder difficulties, and the hardest one glows.
		Assert.True(Boton("ZombieKiller").collider.enabled && Boton("GodOfSlaughter").collider.enabled);
		Assert.True(Boton("GodOfSlaughter").animation.IsPlaying("BrilloTextosMenu"));
		Assert.Equal("2", menu.stats[0].text);
		// The total time of 3725 s shows as 1 h, 2 min and 5 s.
		Assert.Equal("01   02   05", menu.stats[1].text);
		Assert.Equal("40", menu.stats[2].text);
		Clics("History", "Continue");
		Host.Run(0.3f);
		// Continue loads EscenaVacia followed by the saved mission number.
		Assert.Equal("EscenaVacia5", Application.loadedLevelName);
		Assert.Equal("EscenaVacia5", Globals.escenaCargada);
	}

	[Fact]
	public void LaPrimeraVezGuardaLosValoresInicialesYQuitaContinuar()
	{
		ab menu = Menu();
		Host.Run(0.6f);
		// With no saved game, the menu stores starting values, including mission 1 and player
		// damage 100.
		Assert.Equal(1, PlayerPrefs.GetInt("mision"));
		Assert.Equal(100, PlayerPrefs.GetInt("damageToPlayer"));
		Assert.Equal(1, PlayerPrefs.GetInt("sangreActivada"));
		Assert.True(PlayerPrefs.HasKey("challengePoints"));
		// Continue cannot be found, and Heavy blood and No inversion are shown as selected.
		Assert.Null(Boton("Continue"));
		Assert.False(Boton("ZombieKiller").collider.enabled);
		Assert.Equal(1, Boton("Heavy").renderer.material.color.a);
		Assert.Equal(1, Boton("No").renderer.material.color.a);
		Assert.Equal("00   00   00", menu.stats[1].text);
	}

	[Theory]
	[InlineData("History", "HistoryON", 1)]
	[InlineData("History,Back1", "HistoryOFF", 0)]
	[InlineData("History,New Game", "NewGameON", 2)]
	[InlineData("History,New Game,Back2", "NewGameOFF", 1)]
	[InlineData("Options", "OptionsON", 3)]
	[InlineData("Options,Back3", "OptionsOFF", 0)]
	[InlineData("Records", "RecordsON", 4)]
	[InlineData("Records,Back4", "RecordsOFF", 0)]
	public void CadaBotonLlevaASuSubmenu(string clics, string clip, int submenu)
	{
		ab menu = Menu();
		Host.Run(0.6f);
		string[] botones = clics.Split(',');
		// Every button but the last is clicked with waits; the last is checked right away, while
		// its clip is still playing.
		Clics(botones[..^1]);
		Clic(Boton(botones[^1]).transform.position);
		Assert.True(menu.animation.IsPlaying(clip));
		// menuActual is the index of the submenu in the submenus table.
		Assert.Equal(submenu, menu.menuActual);
	}

	[Theory]
	[InlineData("Little", "Heavy", "sangreActivada", 0)]
	[InlineData("Heavy", "Little", "sangreActivada", 1)]
	[InlineData("Yes", "No", "invertirEjeY", 1)]
	[InlineData("No", "Yes", "invertirEjeY", 0)]
	public void LasOpcionesCambianYSeGuardan(string boton, string otro, string opcion, int valor)
	{
		// The opposite value is saved first, so that the click has to change it.
		Guardar(2, 0, 0, opcion == "sangreActivada" ? 1 - valor : 1, opcion == "invertirEjeY" ? 1 - valor : 0);
		Menu();
		Host.Run(0.6f);
		Clics("Options", boton);
		Assert.Equal(valor, PlayerPrefs.GetInt(opcion));
		// The Globals field has the same name as the preference key.
		Assert.Equal(valor, typeof(Globals).GetField(opcion).GetValue(null));
		Assert.Equal(1, Boton(boton).renderer.material.color.a);
		Assert.Equal(0.5f, Boton(otro).renderer.material.color.a);
	}

	[Theory]
	[InlineData("Normal", 0, 100, 100)]
	[InlineData("ZombieKiller", 1, 60, 130)]
	[InlineData("GodOfSlaughter", 2, 30, 160)]
	public void CadaDificultadGuardaSusDanyosYEmpiezaLaPartida(string boton, int dificultad, int aEnemigo, int aJugador)
	{
		// Unlock level 2 makes all three difficulties clickable, and starting a new game resets
		// the mission to 1.
		Guardar(5, 0, 2);
		Menu();
		Host.Run(0.6f);
		Clics("History", "New Game", boton);
		Host.Run(0.3f);
		Assert.Equal(1, Globals.mision);
		// Each difficulty sets enemy and player damage, for example 60 and 130 for ZombieKiller,
		// both in Globals and in PlayerPrefs.
		Assert.Equal(new[] { 1, dificultad, aEnemigo, aJugador }, new[] { Globals.mision, Globals.dificultad, Globals.damageToEnemy, Globals.damageToPlayer });
		Assert.Equal(new[] { 1, dificultad, aEnemigo, aJugador },
			new[] { PlayerPrefs.GetInt("mision"), PlayerPrefs.GetInt("dificultad"), PlayerPrefs.GetInt("damageToEnemy"), PlayerPrefs.GetInt("damageToPlayer") });
		// A new game loads EscenaVacia with no mission number.
		Assert.Equal("EscenaVacia", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Challenge", false, "EscenaDesafio")]
	[InlineData("Challenge", true, "")]
	[InlineData("Continue", true, "EscenaVacia7")]
	public void DesafioYContinuarSegunElModoDemo(string boton, bool demo, string escena)
	{
		Guardar(5, 0, 0);
		Globals.modoDemo = demo;
		Menu();
		Host.Run(0.6f);
		Clics("History", boton);
		Host.Run(0.3f);
		// In demo mode Challenge loads nothing, and Continue loads EscenaVacia7 even though
		// mission 5 was saved.
		Assert.Equal(escena, Application.loadedLevelName);
	}

	[Fact]
	public void AlCargarseQuitaLosObjetosQueTraeLaPartida()
	{
		foreach (string n in new[] { "First Person Controls", "FIN", "Dual Joysticks", "Player" })
			Object.DontDestroyOnLoad(Objeto(n));
		Host.Scene("01-Menu-ESP", () => Menu());
		// These objects were kept across the load; the menu removes three of them, while "Player"
		// is still found.
		Application.LoadLevel("01-Menu-ESP");
		Host.Run(0.04f);
		Assert.Null(GameObject.Find("First Person Controls"));
		Assert.Null(GameObject.Find("FIN"));
		Assert.Null(GameObject.Find("Dual Joysticks"));
		Assert.NotNull(GameObject.Find("Player"));
	}
}
