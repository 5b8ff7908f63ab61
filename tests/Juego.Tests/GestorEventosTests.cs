/*
 * Tests GestorEventos, the triggers that, when the player enters, show an event's phrase once, run
 * its case and record it in FIN. An event already launched is cleaned up when its scene loads. The
 * constructor keeps FIN with two slots in each record, gives the player a body for trigger
 * contacts and parks it at z -10. Evento builds one trigger under its group, and Entra walks the
 * player out and back in.
 */
using UnityEngine;
using Xunit;

public class GestorEventosTests : Escena
{
	FinMision fin;
	InfoMisiones info;
	GameObject player;

	// FIN (kept from the scenes before, its records already sized), the player and its camera.
	public GestorEventosTests()
	{
		fin = Fin("LlegarADestino");
		// A count of 2 sizes the records so that indices 0 and 1 exist.
		fin.numEventos = fin.numObjetos = fin.numZombies = 2;
		info = GameObject.Find("Info").GetComponent<InfoMisiones>();
		player = GameObject.Find("Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<vp_FPPlayerEventHandler>();
		player.transform.position = new Vector3(0, 0, -10);
		Objeto("Pauser", Objeto("PlayerCamera").transform);
		// Runs past the scene's start before any event is added.
		Host.Run(1.1f);
	}

	// The event's trigger, under its group in "Eventos", as the scene loaded next holds it.
	GestorEventos Evento(string nombre, int id = 0, bool consecuencia = true)
	{
		GameObject grupo = Objeto("Grupo" + nombre, Objeto("Eventos").transform);
		GameObject t = Objeto(nombre, grupo.transform, typeof(BoxCollider), typeof(Animation), typeof(GestorEventos));
		t.collider.isTrigger = true;
		t.GetComponent<GestorEventos>().id = id;
		t.GetComponent<GestorEventos>().tieneConsecuencia = consecuencia;
		return t.GetComponent<GestorEventos>();
	}

	Animation Panel { get { return info.panelInfo.animation; } }

	void Entra(GestorEventos e)
	{
		// Stepping outside first makes each call a fresh entry, which is how a second entry can be
		// checked.
		player.transform.position = new Vector3(0, 0, -10);
		Host.Step(0.02f);
		player.transform.position = e.transform.position;
		Host.Step(0.02f);
	}

	[Fact]
	public void ElPlayerAlEntrarLanzaSuCasoUnaSolaVez()
	{
		GestorEventos e = Evento("Evento05");
		// A body that is not the player enters first and must open no panel.
		GameObject otro = Objeto("Otro", typeof(Rigidbody), typeof(BoxCollider));
		otro.transform.position = new Vector3(0, 0, -10);
		Host.Step(0.02f);
		otro.transform.position = Vector3.zero;
		Host.Step(0.02f);
		Assert.False(Panel.isPlaying);
		Entra(e);
		Assert.True(Panel.IsPlaying("panelInfoON"));
		// The event sends exeEvent by SendMessage, and nothing here receives it.
		Assert.True(Registrado("SendMessage exeEvent has no receiver"));
		// The phrase appears within 6 s, and the panel closes within 5 more.
		Hasta(() => Texto(info).StartsWith("Los gritos venían de arriba."), 6);
		Hasta(() => Panel.IsPlaying("panelInfoOFF"), 5);
		Host.Run(1);
		string mostrada = Texto(info);
		// A second entry opens no panel and leaves the text unchanged.
		Entra(e);
		Assert.False(Panel.isPlaying);
		Host.Run(1);
		Assert.Equal(mostrada, Texto(info));
	}

	[Fact]
	public void Evento14PideSuFraseConUnSoloArgumento()
	{
		Entra(Evento("Evento14"));
		Assert.True(Panel.IsPlaying("panelInfoON"));
		Assert.False(Registrado("pintarFrase has no receiver"));
	}

	[Theory]
	[InlineData("Evento05", null, false, false)]
	[InlineData("Evento16", "ZombieResucita", false, true)]
	[InlineData("Evento16", "ZombieResucita", true, false)]
	[InlineData("Evento28", "GeoZombie", false, true)]
	[InlineData("Evento28", "GeoZombie", true, false)]
	public void UnEventoYaLanzadoSinConsecuenciaQuitaSuGrupoSiSuZombieMurio(string nombre, string zombie, bool muerto, bool queda)
	{
		// Event 1 already launched; whether its zombie died decides the case.
		fin.eventosLanzados[1] = true;
		fin.zombiesMuertos[1] = muerto;
		GestorEventos e = Evento(nombre, 1, false);
		if (zombie != null) Objeto(zombie, e.transform.parent, typeof(ZombieStatus)).GetComponent<ZombieStatus>().id = 1;
		Transform grupo = e.transform.parent;
		Host.Step(0.02f);
		Host.Step(0.02f);
		// The group goes unless a zombie with id 1 is still alive in it; with no zombie, as for
		// Evento05, it goes.
		Assert.Equal(queda, (bool)grupo);
	}

	[Fact]
	public void Evento01YaLanzadoPoneSuConsecuenciaYSeQuita()
	{
		GameObject consecuencia = Host.Prefab(new GameObject("Evento01_consecuencia"));
		consecuencia.transform.position = new Vector3(3, 4, 5);
		// Loaded by the path "Eventos/<name>_consecuencia"; its copy keeps the prefab's position.
		Host.Asset("Eventos/Evento01_consecuencia", consecuencia);
		fin.eventosLanzados[0] = true;
		GestorEventos e = Evento("Evento01");
		Host.Step(0.02f);
		Host.Step(0.02f);
		Assert.Equal(new Vector3(3, 4, 5), GameObject.Find("Evento01_consecuencia(Clone)").transform.position);
		Assert.False(e);
	}

	[Fact]
	public void Evento01VaciaElSoundTriggerYCargaSuEscena()
	{
		SoundTrigger st = Objeto("SoundTrigger", typeof(SoundTrigger)).GetComponent<SoundTrigger>();
		st.numZombies = st.zombiesEnEscena = 4;
		RenderSettings.fogDensity = 0.05f;
		Entra(Evento("Evento01"));
		// Entering Evento01 zeroes both counters and loads the scene named Evento01.
		Assert.Equal(0, st.numZombies + st.zombiesEnEscena);
		Assert.Equal("Evento01", Application.loadedLevelName);
		Host.Run(1);
		// The fog is gone a second later, and so is the trigger.
		Assert.Equal(0, RenderSettings.fogDensity);
		Assert.Null(GameObject.Find("Evento01"));
	}

	[Fact]
	public void Evento07EnLaMision1HaceNacerAlZombieYAvisaSeisSegundosDespues()
	{
		Animation zombie = Clips(Objeto("IniZombie"), 2, "nacer");
		Objeto("Nacere", typeof(AudioSource)).audio.clip = Host.Clip("nacer", 2);
		Entra(Evento("Evento07"));
		// The zombie's birth clip and sound start between 0.96 and 1.02 s after entry.
		Host.Run(0.96f);
		Assert.False(zombie.isPlaying);
		Host.Run(0.06f);
		Assert.True(zombie.IsPlaying("nacer") && GameObject.Find("Nacere").audio.isPlaying);
		Host.Run(5.9f);
		Assert.False(Panel.isPlaying);
		// The warning phrase follows about six seconds after the birth.
		Hasta(() => Texto(info).StartsWith("Aun no puedo irme."), 3);
	}

	[Fact]
	public void Evento09MarcaElSegundoObjetoEncontrado()
	{
		Entra(Evento("Evento09"));
		// Evento09 marks only the second found object.
		Assert.True(fin.encontrados[1]);
		Assert.False(fin.encontrados[0]);
	}
}
