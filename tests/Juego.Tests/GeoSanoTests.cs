/*
 * Tests that one blow on GeoSano deals 100 damage to the player, recorded by Golpes, and plays its
 * die clip.
 */
using UnityEngine;
using Xunit;

public class GeoSanoTests : Escena
{
	[Fact]
	public void UnGolpeAlGeoSanoDanya100AlJugadorYLoMata()
	{
		Golpes jugador = Jugador(new Vector3(0, 0, 5));
		GameObject geo = Objeto("GEO", typeof(GeoSano));
		Clips(geo, 1, "idle", "die");
		Host.Step(0.02f);
		Golpe(geo.transform);
		Assert.Equal(new[] { 100f }, jugador.danyos);
		Assert.True(geo.animation.IsPlaying("die"));
	}
}
