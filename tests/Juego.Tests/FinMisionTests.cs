/*
 * Checks FinMision, the mission end, in scenes built by Fin(tipo): the intro fade and its phrases,
 * trigger completion by mission type, and the next scene to load. It also covers StageClear and
 * StageFailed with their panel and buttons, counting zombies, rescued civilians, CheckCompleted
 * and speech bubbles. Escena sets the global mission state before the first frame. Entra walks the
 * player into FIN's trigger. Most tests first run 1.1 s so the 1 s opening fade has ended.
 */
using UnityEngine;
using Xunit;

public class FinMisionTests : Escena
{
	InfoMisiones info;

	static TextMesh TextoPanel() { return GameObject.Find("Texto").GetComponent<TextMesh>(); }

	/// <summary>
	/// The globals are set before Fin builds the scene, so FinMision's first frame reads them.
	/// </summary>
	FinMision Escena(string tipo, string escena, int mision)
	{
		Globals.escenaCargada = escena;
		Globals.mision = mision;
		FinMision fm = Fin(tipo);
		info = GameObject.Find("Info").GetComponent<InfoMisiones>();
		return fm;
	}

	/// <summary>
	/// The Rigidbody and collider let the player's move onto FIN's trigger raise a trigger event on
	/// the next step.
	/// </summary>
	void Entra()
	{
		GameObject player = GameObject.Find("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		player.transform.position = GameObject.Find("FIN").transform.position;
		Host.Step(0.02f);
	}

	[Fact]
	public void AlEmpezarFundeDevuelveElControlYEncolaLasFrasesDeLaIntro()
	{
		FinMision fm = Escena("LlegarADestino", "Mision1-ParqueBomberos", 1);
		// After a fresh reset, FinMision is expected to pick the language panel at index 2.
		GameObject esp = fm.finalesMisionesIdiomas[2] = Host.Prefab(new GameObject("ESP"));
		GameObject.Find("Player").GetComponent<MouseLook>().enabled = false;
		Host.Step(0.02f);
		Assert.Same(esp, fm.finalMision);
		Assert.True(GameObject.Find("Player").GetComponent<MouseLook>().enabled);
		Assert.False(Globals.playerControlable);
		Host.Run(1);
		Assert.False(fm.planoNegro.active);
		Assert.True(Globals.playerControlable);
		Assert.True(GameObject.Find("LeftJoystick").guiTexture.enabled);
		// The intro's first phrase starts more than 2.7 s in, and the other two follow within 10 s
		// each.
		Assert.True(Hasta(() => Texto(info).StartsWith("Á"), 3) > 2.7f);
		Hasta(() => Texto(info).StartsWith("Usa el ratón"), 10);
		Hasta(() => Texto(info).StartsWith("Pulsa el botón izquierdo"), 10);
		Hasta(() => info.panelInfo.animation.IsPlaying("panelInfoOFF"), 10);
	}

	[Theory]
	[InlineData("LlegarADestino", false, true)]
	[InlineData("EncontrarObjetos", true, true)]
	[InlineData("EncontrarObjetos", false, false)]
	[InlineData("ComprobarZona", true, true)]
	[InlineData("ComprobarZona", false, false)]
	public void SuTriggerCompletaLaMisionSegunSuTipo(string tipo, bool hecho, bool completa)
	{
		FinMision fm = Escena(tipo, "Mision5-Taller", 1);
		fm.numObjetos = 1;
		Clips(Objeto("Bombero3"), 1, "hablar", "idle");
		Host.Run(1.1f);
		// Found and zone-checked are set only after the first frames, so Start cannot reset them.
		fm.encontrados[0] = hecho;
		fm.zonaComprobada = hecho;
		Entra();
		Assert.Equal(completa, Globals.finPartida);
		if (!completa)
			Hasta(() => GameObject.Find("Bombero3").animation.IsPlaying("hablar") && Texto(info).StartsWith("¡A"), 2);
	}

	[Theory]
	[InlineData("Intro", "Mision2", 2, "EscenaVacia2")]
	[InlineData("LlegarADestino", "Mision18-PisoMedeiros", 18, "FINALMUNDO2")]
	public void SuTriggerCargaLaEscenaQueSigue(string tipo, string escena, int mision, string nivel)
	{
		Escena(tipo, escena, mision);
		Objeto("First Person Controls");
		Host.Run(1.1f);
		Entra();
		// The load must finish within 1.1 s and also be recorded in Globals.escenaCargada.
		Hasta(() => Application.loadedLevelName == nivel, 1.1f);
		Assert.Equal(nivel, Globals.escenaCargada);
	}

	[Fact]
	public void StageClearUnaVezGuardaSubeLaMisionYMuestraElPanelConSusBotones()
	{
		FinMision fm = Escena("LlegarADestino", "", 3);
		Globals.numZombies = 7;
		Host.Run(1.1f);
		// StageClear arrives twice. Mission 3 still moves only to 4, and the camera ends up with
		// exactly one panel child.
		fm.SendMessage("StageClear");
		fm.SendMessage("StageClear");
		Assert.True(Globals.finPartida);
		Assert.True(fm.planoNegro.animation.IsPlaying("FadeOut"));
		// The results show after the 1 s FadeOut; the save moves to mission 4 and keeps the zombie
		// count.
		Host.Run(1.02f);
		Assert.Equal(4, Globals.mision);
		Assert.Equal(4, PlayerPrefs.GetInt("mision"));
		Assert.Equal(7, PlayerPrefs.GetInt("numZombies"));
		Assert.False(GameObject.Find("Player").GetComponent<MouseLook>().enabled);
		Assert.Null(GameObject.Find("HUD"));
		Transform panel = Camera.main.transform.GetChild(0);
		Assert.True(panel.audio.isPlaying);
		Assert.Null(panel.Find("Failed") ?? panel.Find("Restart"));
		Hasta(() => panel.Find("Cleared").animation.IsPlaying("clearedFailedIN"), 1.4f);
		Hasta(() => TextoPanel().text == "Bien hecho. Ahora todos los  \nvecinos están a salvo.  ", 6);
		Assert.False(GameObject.Find("NextLevel").collider.enabled);
		// NextLevel's collider stays off until the text has finished and turns on within 1 s after
		// that.
		Hasta(() => GameObject.Find("NextLevel").collider.enabled, 1);
		Assert.True(GameObject.Find("ToMainMenu").collider.enabled);
		Assert.False(fm.collider.enabled);
		Assert.Equal(1, Camera.main.transform.childCount);
	}

	/// <summary>
	/// Mission and demo mode choose the next scene: 2 leads to EscenaVacia3, 1 to Mission2, 18 to
	/// Creditos, demo 7 to EscenaVacia5 and demo 5 to EscenaVacia9. ToMainMenu leads to
	/// EscenaTransicionAMenu.
	/// </summary>
	[Theory]
	[InlineData(2, false, "NextLevel", "EscenaVacia3")]
	[InlineData(1, false, "NextLevel", "Mision2")]
	[InlineData(18, false, "NextLevel", "Creditos")]
	[InlineData(7, true, "NextLevel", "EscenaVacia5")]
	[InlineData(5, true, "NextLevel", "EscenaVacia9")]
	[InlineData(2, false, "ToMainMenu", "EscenaTransicionAMenu")]
	public void UnClicEnElPanelCargaLaEscenaQueToca(int mision, bool demo, string boton, string nivel)
	{
		FinMision fm = Escena("LlegarADestino", "", mision);
		Globals.modoDemo = demo;
		Host.Run(1.1f);
		fm.SendMessage("StageClear");
		Hasta(() => GameObject.Find("ToMainMenu") && GameObject.Find("ToMainMenu").collider.enabled, 20);
		Clic(GameObject.Find(boton).transform.position);
		Hasta(() => Application.loadedLevelName == nivel, 1.1f);
		Assert.Equal(nivel, Globals.escenaCargada);
	}

	[Fact]
	public void StageFailedMuestraFailedYLaFraseDeInfectadoYRestartRecarga()
	{
		FinMision fm = Escena("LlegarADestino", "", 4);
		Host.Run(1.1f);
		fm.SendMessage("StageFailed");
		// Failing leaves the saved mission at 4, and Restart then loads EscenaVacia4.
		Assert.Equal(4, PlayerPrefs.GetInt("mision"));
		Host.Run(1.02f);
		Transform panel = Camera.main.transform.GetChild(0);
		Assert.Null(panel.Find("Cleared") ?? panel.Find("NextLevel"));
		Hasta(() => panel.Find("Failed").animation.IsPlaying("clearedFailedIN"), 1.4f);
		Hasta(() => TextoPanel().text == "¡Has sido infectado! ", 4);
		Hasta(() => GameObject.Find("Restart").collider.enabled, 1);
		Clic(GameObject.Find("Restart").transform.position);
		Hasta(() => Application.loadedLevelName == "EscenaVacia4", 1.1f);
	}

	[Fact]
	public void ExterminarZombiesSeSuperaAlMatarLosDeLaMision()
	{
		// The count is 5 when FIN starts, and the mission needs 2 kills: at 6 it is not yet
		// passed, at 7 it is.
		Globals.numZombies = 5;
		FinMision fm = Escena("ExterminarZombies", "", 10);
		fm.numZombies = 2;
		Host.Step(0.02f);
		Globals.numZombies = 6;
		Host.Step(0.02f);
		Assert.False(Globals.finPartida);
		Globals.numZombies = 7;
		Host.Step(0.02f);
		Assert.True(Globals.finPartida);
	}

	[Theory]
	[InlineData("LlegarADestino", true, null)]
	[InlineData("RescateYSalida", true, "Bien hecho. Ahora que")]
	[InlineData("RescateYSalida", false, "Aun quedan vecinos")]
	public void CheckRescatadosCompletaOAvisa(string tipo, bool todos, string frase)
	{
		FinMision fm = Escena(tipo, "", 3);
		fm.numCiviles = 2;
		Host.Run(1.1f);
		fm.rescatados[0] = true;
		fm.rescatados[1] = todos;
		// With every civilian rescued, RescateYSalida becomes LlegarADestino and either ends the
		// game or shows its phrase. Otherwise the type stays the same and a reminder shows.
		fm.SendMessage("checkRescatados");
		if (frase == null)
			Hasta(() => Globals.finPartida && !GameObject.Find("LeftJoystick"), 2.2f);
		else
			Hasta(() => Texto(info).StartsWith(frase), 3);
		Assert.Equal(todos ? "LlegarADestino" : tipo, fm.tipoMision);
	}

	[Theory]
	[InlineData(true, true, true, true)]
	[InlineData(false, true, true, false)]
	[InlineData(true, true, false, false)]
	public void CheckCompletedSuperaSoloConTodoEncontradoRecogidoYRescatado(bool encontrado, bool recogido, bool rescatado, bool completa)
	{
		FinMision fm = Escena("EncontrarObjetos", "", 1);
		fm.numObjetos = fm.numItems = fm.numCiviles = 1;
		Host.Run(1.1f);
		fm.encontrados[0] = encontrado;
		fm.itemsRecogidos[0] = recogido;
		fm.rescatados[0] = rescatado;
		// The coroutine runs up to its first yield inside StartCoroutine, so finPartida can be
		// checked at once.
		GameObject.Find("Info").GetComponent<InfoMisiones>().StartCoroutine(fm.CheckCompleted());
		Assert.Equal(completa, Globals.finPartida);
	}

	[Fact]
	public void UnBocadilloPendienteSeMuestraUnaVez()
	{
		FinMision fm = Escena("LlegarADestino", "", 1);
		Host.Run(1.1f);
		fm.idFrase = 27;
		fm.bocadilloActivo = 3;
		// One frame shows the bubble and sets bocadilloActivo back to 0.
		Host.Step(0.02f);
		Assert.Equal(0, fm.bocadilloActivo);
		Hasta(() => Texto(info).StartsWith("Aun no puedo irme."), 2);
	}
}
