/*
 * Checks that TransicionEscenas, in the transition scene, turns off both joysticks and mouse look
 * and then loads the scene named in Globals.destinoPuerta. It also checks that the loaded scene is
 * recorded in Globals.escenaCargada.
 */
using UnityEngine;
using Xunit;

public class TransicionEscenasTests : Escena
{
	[Fact]
	public void ApagaControlesYCargaElDestino()
	{
		GameObject mandos = Objeto("Dual Joysticks");
		GUITexture izq = Objeto("LeftJoystick", mandos.transform, typeof(GUITexture)).guiTexture;
		GUITexture der = Objeto("RightJoystick", mandos.transform, typeof(GUITexture)).guiTexture;
		GameObject controles = Objeto("First Person Controls");
		MouseLook raton = Objeto("Player", controles.transform, typeof(MouseLook)).GetComponent<MouseLook>();
		// Both objects are kept across loads, so they still exist after the transition scene
		// replaces the current one.
		Object.DontDestroyOnLoad(mandos);
		Object.DontDestroyOnLoad(controles);
		Globals.destinoPuerta = "Mision3-Piso2";
		// The transition scene holds only the TransicionEscenas object.
		Host.Scene("EscenaTransicion", () => Objeto("Transicion", typeof(TransicionEscenas)));
		Host.Scene("Mision3-Piso2", () => { });
		Host.Load("EscenaTransicion");

		// One step is enough to disable the controls and load the destination.
		Host.Step(0.02f);
		Assert.False(izq.enabled);
		Assert.False(der.enabled);
		Assert.False(raton.enabled);
		Assert.Equal("Mision3-Piso2", Application.loadedLevelName);
		Assert.Equal("Mision3-Piso2", Globals.escenaCargada);
		// MouseLook survives the load, disabled.
		Assert.True(raton);
		SinExcepciones();
	}
}
