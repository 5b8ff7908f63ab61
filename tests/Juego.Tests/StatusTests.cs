using UnityEngine;
using Xunit;

public class StatusTests : EscenaJugador
{
	static bool Suena(string n) { return GameObject.Find("Respiracion").transform.Find(n).audio.isPlaying; }

	[Fact]
	public void UnGolpeQuitaVidaYSeCuraConElTiempo()
	{
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 20);
		Assert.Equal(8000, status.vida);
		Assert.False(status.trozosVida[4].enabled);
		Assert.True(Camera.main.animation.IsPlaying("golpeRecibido"));
		Host.Run(1.05f);
		Assert.Equal(8200, status.vida);
		Assert.True(status.trozosVida[4].enabled);
		Host.Run(9.5f);
		Assert.Equal(10000, status.vida);
	}

	[Theory]
	[InlineData(45, 2, "Tranquila")]
	[InlineData(70, 3, "Intermedia")]
	[InlineData(90, 4, "Panico")]
	public void LaRespiracionSigueLaVida(int golpe, int trozosApagados, string respiracion)
	{
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", golpe);
		for (int i = 0; i < 5; i++) Assert.Equal(i >= 5 - trozosApagados, !status.trozosVida[i].enabled);
		foreach (string n in new[] { "Tranquila", "Intermedia", "Panico" }) Assert.Equal(n == respiracion, Suena(n));
	}

	[Fact]
	public void ConGodModeNoHayDanyo()
	{
		Globals.godMode = true;
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 100);
		Assert.Equal(10000, status.vida);
	}

	[Fact]
	public void AlMorirFallaLaMision()
	{
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 100);
		Assert.True(GameObject.Find("Muerte").audio.isPlaying);
		Assert.Equal(1, Globals.numVecesMuerto);
		Assert.False(jugador.GetComponent<MouseLook>().enabled);
		Host.Run(0.6f);
		Assert.False(Globals.playerControlable);
		Assert.True(Camera.main.animation.IsPlaying("muertePlayer"));
		Host.Run(5.8f);
		Assert.False(Globals.finPartida);
		Host.Run(0.2f);
		Assert.True(Globals.finPartida);
		Assert.Equal(1, PlayerPrefs.GetInt("numVecesMuerto"));
	}

	[Fact]
	public void AlMorirEnElPisoDeMedeirosVaAlFinalDelMundo1()
	{
		Globals.escenaCargada = "Mision9-PisoMedeiros";
		Jugador();
		Host.Scene("FINALMUNDO1", () => { });
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 100);
		Host.Run(2.4f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("FINALMUNDO1", Application.loadedLevelName);
		Assert.Equal("FINALMUNDO1", Globals.escenaCargada);
		Assert.False(Globals.finPartida);
	}

	[Fact]
	public void ElEfectoDeGolpeTinyeElPlanoDeVidaYLoLimpia()
	{
		Jugador();
		Host.Run(0.6f);
		jugador.SendMessage("EnemyHitPlayer", 20);
		jugador.SendMessage("efectoGolpeRecibido");
		Assert.Equal(8000f / 18000, status.PlanoVida.renderer.material.color.a, 4);
		Host.Run(0.5f);
		Assert.Equal(0, status.PlanoVida.renderer.material.color.a);
	}
}
