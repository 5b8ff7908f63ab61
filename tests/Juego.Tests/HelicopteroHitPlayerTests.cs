/*
 * Adds HelicopteroHitPlayer next to a player and checks the timed damage the player records.
 */
using UnityEngine;
using Xunit;

public class HelicopteroHitPlayerTests : Escena
{
	[Fact]
	public void A_Los25SegundosDaDiezGolpesDe15CadaDosSegundos()
	{
		Golpes jugador = Jugador(Vector3.zero);
		Objeto("Helicoptero", typeof(HelicopteroHitPlayer));
		Host.Run(24.9f);
		Assert.Empty(jugador.danyos);
		Host.Run(0.2f);
		Assert.Equal(new[] { 15f }, jugador.danyos);
		Host.Run(1.8f);
		Assert.Single(jugador.danyos);
		// Time is now 43.3 s: hits at 25, 27 … 43 s make ten, and no more follow.
		Host.Run(16.4f);
		Assert.Equal(10, jugador.danyos.Count);
		Assert.All(jugador.danyos, d => Assert.Equal(15f, d));
		Host.Run(10);
		Assert.Equal(10, jugador.danyos.Count);
	}
}
