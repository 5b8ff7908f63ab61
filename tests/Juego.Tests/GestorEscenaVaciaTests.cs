/*
 * Tests GestorEscenaVacia: after one step it loads "Mision<n>-<part>", places the player and FIN
 * with fixed per-mission values, removes itself and enables PreStage. PreStageTests.EscenaVacia
 * builds the scene.
 */
using UnityEngine;
using Xunit;

public class GestorEscenaVaciaTests : Escena
{
	[Fact]
	public void Mision1ColocaJugadorYFinYCargaLaMision()
	{
		GestorEscenaVacia gestor = PreStageTests.EscenaVacia(1, "Rellano");
		GameObject jugador = gestor.player, fin = gestor.fin;
		Host.Step(0.02f);
		Assert.Equal("Mision1-Rellano", Application.loadedLevelName);
		Assert.Equal("Mision1-Rellano", Globals.escenaCargada);
		Assert.Equal(new Vector3(68.20169f, 1.878564f, -36.21485f), jugador.transform.localPosition);
		Assert.Equal(310.0031f, jugador.transform.localEulerAngles.y, 3);
		Assert.Equal(new Vector3(-19.08391f, 1.816485f, 18.27666f), fin.transform.position);
		Assert.Equal(new Vector3(1.644493f, 2.849731f, 2.164433f), fin.transform.localScale);
		Assert.True(jugador);
		Assert.True(GameObject.Find("FIN"));
		Assert.True(GameObject.Find("Dual Joysticks"));
		// The manager destroys itself once it has run.
		Assert.False(gestor);
		Assert.True(GameObject.Find("PreStage").GetComponent<PreStage>().enabled);
		SinExcepciones();
	}

	[Fact]
	public void Mision2ColocaJugadorYPersonajeFemenino()
	{
		GestorEscenaVacia gestor = PreStageTests.EscenaVacia(2, "Rellano");
		GameObject jugador = gestor.player, fin = gestor.fin;
		Host.Step(0.02f);
		Assert.Equal("Mision2-Rellano", Application.loadedLevelName);
		Assert.Equal(new Vector3(17.10628f, 9.989564f, -8.049692f), jugador.transform.localPosition);
		// Mission 2 switches to the female character; FIN stays at the origin.
		Assert.True(Globals.pnjFemenino);
		Assert.Equal(Vector3.zero, fin.transform.position);
		Assert.True(fin);
		SinExcepciones();
	}
}
