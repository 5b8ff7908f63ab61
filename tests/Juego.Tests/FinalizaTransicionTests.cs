/*
 * Tests that FinalizaTransicion, run in the transition scene, carries the kept player into the
 * door's scene, places and turns it, plays the fade-in and the closing-door sound, then hands
 * control back. Montar sets the Globals a door press would leave and marks the joysticks and
 * controls to survive the load. It then registers the transition scene and the destination scene
 * as builders and loads the first. Each test runs time from there and checks the result, on
 * desktop or on Android.
 */
using UnityEngine;
using Xunit;

public class FinalizaTransicionTests : Escena
{
	GameObject jugador;
	GUITexture izq, der;

	// The player and joysticks that the door kept, the transition scene and the door's scene.
	void Montar(int mision)
	{
		Globals.mision = mision;
		GameObject mandos = Objeto("Dual Joysticks");
		izq = Objeto("LeftJoystick", mandos.transform, typeof(GUITexture)).guiTexture;
		der = Objeto("RightJoystick", mandos.transform, typeof(GUITexture)).guiTexture;
		// Both joysticks start off, so the mobile test can see them turned back on rather than
		// left on.
		izq.enabled = der.enabled = false;
		GameObject controles = Objeto("First Person Controls");
		jugador = Objeto("Player", controles.transform, typeof(MouseLook));
		Host.Step(0.02f);
		Object.DontDestroyOnLoad(mandos);
		Object.DontDestroyOnLoad(controles);
		// Both name the destination scene; the first test expects destinoPuerta to be emptied once
		// the player has arrived.
		Globals.puerta = Globals.destinoPuerta = "Mision3-Piso2";
		Globals.posDestino = new Vector3(4, 1, -7);
		// The y of 90 is what the first test reads back from the player's euler angles once
		// MouseLook has run.
		Globals.rotDestino = new Vector3(0, 90, 0);
		Host.Scene("EscenaTransicion", () =>
		{
			Objeto("FinalizaTransicion", typeof(FinalizaTransicion));
			Objeto("Transicion", typeof(TransicionEscenas));
		});
		Host.Scene("Mision3-Piso2", () =>
		{
			Clips(Objeto("PlanoNegro"), 1, "FadeIn");
			// A 2-second clip: the first test expects it silent 0.66 s after arrival and playing
			// by 0.72 s.
			Objeto("CerrarPuerta", typeof(AudioSource)).audio.clip = Host.Clip("puerta", 2);
			Objeto("Puerta1").tag = "PuertaInterior";
			Objeto("Puerta2").tag = "PuertaInterior";
		});
		Host.Load("EscenaTransicion");
	}

	[Fact]
	public void ColocaAlJugadorYDevuelveElControl()
	{
		Montar(3);
		// Nothing has run yet, so control is still off and the player still sits at the origin.
		Assert.False(Globals.playerControlable);
		Assert.Equal(Vector3.zero, jugador.transform.position);

		// A single step is enough for the level to change and the player to stand at posDestino.
		Host.Step(0.02f);
		Assert.Equal("Mision3-Piso2", Application.loadedLevelName);
		Assert.Equal(Globals.posDestino, jugador.transform.position);
		Assert.True(GameObject.Find("PlanoNegro").animation.IsPlaying("FadeIn"));
		Host.Run(0.66f);
		Assert.False(GameObject.Find("CerrarPuerta").audio.isPlaying);
		Host.Run(0.06f);
		Assert.True(GameObject.Find("CerrarPuerta").audio.isPlaying);
		// Every door tagged PuertaInterior has been moved to the "Puerta" layer.
		foreach (GameObject p in GameObject.FindGameObjectsWithTag("PuertaInterior")) Assert.Equal(LayerMask.NameToLayer("Puerta"), p.layer);
		Assert.True(Globals.playerControlable);
		MouseLook raton = jugador.GetComponent<MouseLook>();
		Assert.True(raton.enabled);
		Assert.True(raton.pnjFem);
		Assert.Equal("", Globals.destinoPuerta);
		Assert.Null(GameObject.Find("FinalizaTransicion"));
		// MouseLook takes the door's rotation as its own instead of turning the player back.
		Host.Run(0.1f);
		Assert.False(raton.cruzandoPuerta);
		Assert.Equal(90, jugador.transform.eulerAngles.y, 3);
		SinExcepciones();
	}

	// pnjFem goes to MouseLook up to mission 9, or later when the female character is played.
	[Theory]
	[InlineData(9, false, true)]
	[InlineData(10, false, false)]
	[InlineData(12, true, true)]
	public void PnjFemPorMision(int mision, bool femenino, bool pnjFem)
	{
		Globals.pnjFemenino = femenino;
		Montar(mision);
		// 0.8 s covers the whole sequence the first test steps through, 0.02 + 0.66 + 0.06 + 0.1
		// s.
		Host.Run(0.8f);
		Assert.Equal(pnjFem, jugador.GetComponent<MouseLook>().pnjFem);
	}

	// On mobile the joysticks come back and MouseLook stays off.
	[Fact]
	public void EnMovilVuelvenLosJoysticks()
	{
		Host.Platform(RuntimePlatform.Android);
		Montar(3);
		Host.Run(0.8f);
		Assert.True(izq.enabled && der.enabled);
		Assert.False(jugador.GetComponent<MouseLook>().enabled);
		Assert.Null(GameObject.Find("FinalizaTransicion"));
		SinExcepciones();
	}
}
