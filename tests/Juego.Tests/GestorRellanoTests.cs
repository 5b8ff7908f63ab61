/*
 * Drives GestorRellano with two spawn receivers and a FIN receiver under simulated time. One test
 * follows the rounds up to a quota of four, then the end message, the camera reset and the manager
 * disabling itself; the other ends the game before any round has fired.
 */
using UnityEngine;
using Xunit;

public class GestorRellanoTests : Escena
{
	Receptor a, b, fin;
	GestorRellano gestor;

	public GestorRellanoTests()
	{
		// Starts at 30 so that the later check for 60 shows the manager reset it.
		CamaraPrincipal().fieldOfView = 30;
		a = Objeto("PuntoA", typeof(Receptor)).GetComponent<Receptor>();
		b = Objeto("PuntoB", typeof(Receptor)).GetComponent<Receptor>();
		fin = Objeto("FIN", typeof(Receptor)).GetComponent<Receptor>();
		gestor = Objeto("GestorRellano", typeof(GestorRellano)).GetComponent<GestorRellano>();
		gestor.puntoRespawnA = a.gameObject;
		gestor.puntoRespawnB = b.gameObject;
		gestor.totalZombiesToKill = 4;
	}

	[Fact]
	public void RondasDeDosACuatroSegundosHastaLaCuotaYLuegoStageClear()
	{
		Host.Run(1.9f);
		Assert.Equal("Escopeta", Globals.armaEquipada);
		Assert.Equal(1000, Globals.damageToEnemy);
		Assert.Empty(a.recibidos);
		Assert.Empty(b.recibidos);
		// At 4.1 s one or two rounds have fired, which fits a gap of two to four seconds between
		// rounds.
		Host.Run(2.2f);
		Assert.InRange(a.recibidos.Count + b.recibidos.Count, 1, 2);
		Host.Run(13);
		Assert.Equal(4, a.recibidos.Count + b.recibidos.Count);
		Assert.All(a.recibidos, m => Assert.Equal("GeneraZombies 1", m));
		Assert.Equal(new[] { "StageClear" }, fin.recibidos);
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(gestor.enabled);
	}

	[Fact]
	public void UnaPartidaTerminadaParaLasRondasSinStageClear()
	{
		Host.Run(1);
		Globals.finPartida = true;
		Host.Run(20);
		Assert.Empty(a.recibidos);
		Assert.Empty(b.recibidos);
		Assert.Empty(fin.recibidos);
	}
}
