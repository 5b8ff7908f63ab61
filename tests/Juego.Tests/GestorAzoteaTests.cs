/*
 * Tests GestorAzotea on the rooftop: the timed intro, the helicopter spin, the rounds that send
 * spawns to the two points, StageClear to FIN and the zoom. The constructor builds the camera, a
 * player with FirstPersonControl off, the helicopter and a Receptor at each point and at FIN.
 * Receptor records the messages it gets, so the tests count them over time.
 */
using UnityEngine;
using Xunit;

public class GestorAzoteaTests : Escena
{
	Receptor a, b, fin;
	GameObject helicoptero;
	GestorAzotea gestor;

	public GestorAzoteaTests()
	{
		CamaraPrincipal();
		Objeto("Player", typeof(MouseLook), typeof(FirstPersonControl)).GetComponent<FirstPersonControl>().enabled = false;
		helicoptero = Objeto("Helicoptero");
		Clips(helicoptero, 5, "HelicopteroGIRO");
		a = Objeto("PuntoA", typeof(Receptor)).GetComponent<Receptor>();
		b = Objeto("PuntoB", typeof(Receptor)).GetComponent<Receptor>();
		fin = Objeto("FIN", typeof(Receptor)).GetComponent<Receptor>();
		gestor = Objeto("GestorAzotea", typeof(GestorAzotea)).GetComponent<GestorAzotea>();
		gestor.puntoRespawnA = a.gameObject;
		gestor.puntoRespawnB = b.gameObject;
		// The first test sees three spawns in all, two at A and one at B, before StageClear.
		gestor.totalZombiesToKill = 3;
	}

	[Fact]
	public void TrasLaIntroGiraElHelicopteroYLasRondasSacanEnAmbosPuntosHastaStageClear()
	{
		Host.Keys(KeyCode.T);
		Host.Run(6.7f);
		// T held speeds time up to 5 during the intro; releasing it brings it back to 1.
		Assert.Equal(5, Time.timeScale);
		Assert.Equal("Escopeta", Globals.armaEquipada);
		Assert.False(helicoptero.animation.isPlaying);
		Host.Run(0.2f);
		Assert.True(helicoptero.animation.IsPlaying("HelicopteroGIRO"));
		Host.Keys();
		Host.Step(0.02f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(9.3f);
		Assert.Empty(a.recibidos);
		Host.Run(4.7f);
		Assert.Single(a.recibidos);
		Assert.Single(b.recibidos);
		Assert.Empty(fin.recibidos);
		// Zoomed in by hand, so the test can see StageClear put the field of view back to 60.
		Camera.main.fieldOfView = 30;
		Host.Run(15);
		Assert.Equal(2, a.recibidos.Count);
		Assert.Single(b.recibidos);
		Assert.Equal(new[] { "StageClear" }, fin.recibidos);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(gestor.enabled);
	}

	[Fact]
	public void ZoomConMayusculaOToqueAbajoALaIzquierdaSoloTrasLaIntro()
	{
		Camera camara = Camera.main;
		MouseLook raton = GameObject.Find("Player").GetComponent<MouseLook>();
		FirstPersonControl control = GameObject.Find("Player").GetComponent<FirstPersonControl>();
		Host.Run(1);
		Host.Keys(KeyCode.LeftShift);
		Host.Step(0.02f);
		// Before the intro ends, Shift does not zoom.
		Assert.Equal(60, camara.fieldOfView);
		Host.Keys();
		Host.Run(34);
		Host.Keys(KeyCode.LeftShift);
		Host.Step(0.02f);
		Assert.Equal(30, camara.fieldOfView);
		// While zoomed, the mouse sensitivity drops to 1; it returns to 10 on release.
		Assert.Equal(1, raton.sensitivityX);
		Host.Keys();
		Host.Step(0.02f);
		Assert.Equal(10, raton.sensitivityX);
		// A touch at x 100 (lower left) zooms and sets smoothing 2.5; one at x 900 unzooms and
		// sets it back to 7.
		Host.Touches(new Touch(0, new Vector2(100, 100), TouchPhase.Stationary));
		Host.Step(0.02f);
		Assert.Equal(30, camara.fieldOfView);
		Assert.Equal(2.5f, control.smooth);
		Host.Touches(new Touch(0, new Vector2(900, 100), TouchPhase.Stationary));
		Host.Step(0.02f);
		Assert.Equal(60, camara.fieldOfView);
		Assert.Equal(7, control.smooth);
	}
}
