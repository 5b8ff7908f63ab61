/*
 * Checks the maze exit trigger with demo mode on and off.
 */
using UnityEngine;
using Xunit;

public class ASalidaDeLaberintoTests : EscenaJugador
{
	[Theory]
	[InlineData(true, -5)]
	[InlineData(false, 10)]
	public void EnLaDemoLlevaAlJugadorAlPrincipio(bool demo, float z)
	{
		Globals.modoDemo = demo;
		Jugador();
		GameObject salida = Objeto("Salida", typeof(BoxCollider), typeof(ASalidaDeLaberinto));
		salida.collider.isTrigger = true;
		salida.transform.position = new Vector3(0, 0, 10);
		Host.Step(0.02f);
		// The exit object is still alive only in demo mode; where it is gone, the player placed on
		// its spot stays at z 10.
		Assert.Equal(demo, (bool)salida);
		jugador.transform.position = new Vector3(0, 0, 10);
		Host.Step(0.02f);
		Assert.Equal(new Vector3(0, 0, z), jugador.transform.position);
	}
}
