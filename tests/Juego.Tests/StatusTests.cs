/*
 * Checks the player's Status through the EnemyHitPlayer message. It covers lost and regained
 * health, the five life segments, breathing by health band, god mode, the death sequence and the
 * special death scene for mission 9. The jugador and status objects come from EscenaJugador once
 * Jugador() has run. The death tests rely on delays measured by running the host clock to either
 * side of a boundary.
 */
using UnityEngine;
using Xunit;

public class StatusTests : EscenaJugador
{
	// A zombie's hit reaches Status and, for the blood, FirstPersonControl.
	[Fact]
	public void UnGolpeQuitaVidaYSeCuraConElTiempo()
	{
		Jugador();
		jugador.SendMessage("EnemyHitPlayer", 20);
		// A hit of 20 takes health from 10000 to 8000, turns off the fifth segment and plays
		// golpeRecibido on the camera.
		Assert.Equal((8000, false, true), (status.vida, status.trozosVida[4].enabled, Camera.main.animation.IsPlaying("golpeRecibido")));
		Assert.Equal(new Vector3(0, 0.5f, 0.4f), GameObject.Find("Sangre(Clone)").transform.position);
		Host.Run(1.05f);
		// About a second later health is 8200 and the fifth segment is back on.
		Assert.Equal((8200, true), (status.vida, status.trozosVida[4].enabled));
	}

	[Theory]
	[InlineData(45, 2, "Tranquila")]
	[InlineData(70, 3, "Intermedia")]
	[InlineData(90, 4, "Panico")]
	public void LaRespiracionSigueLaVida(int golpe, int trozosApagados, string respiracion)
	{
		Jugador();
		jugador.SendMessage("EnemyHitPlayer", golpe);
		// Segments turn off from the end; for example, with 2 off, indices 3 and 4 are disabled.
		for (int i = 0; i < 5; i++) Assert.Equal(i >= 5 - trozosApagados, !status.trozosVida[i].enabled);
		// Only the breathing child named after the band is playing.
		foreach (Transform r in GameObject.Find("Respiracion").transform) Assert.Equal(r.name == respiracion, r.audio.isPlaying);
	}

	[Fact]
	public void ConGodModeNoHayDanyo()
	{
		Globals.godMode = true;
		Jugador();
		jugador.SendMessage("EnemyHitPlayer", 100);
		Assert.Equal(10000, status.vida);
	}

	[Fact]
	public void AlMorirFallaLaMision()
	{
		Jugador();
		jugador.SendMessage("EnemyHitPlayer", 100);
		// Death plays the Muerte sound, counts one death and disables mouse look at once.
		Assert.Equal((true, 1, false), (GameObject.Find("Muerte").audio.isPlaying, Globals.numVecesMuerto, jugador.GetComponent<MouseLook>().enabled));
		Host.Run(0.6f);
		Assert.True(!Globals.playerControlable && Camera.main.animation.IsPlaying("muertePlayer"));
		// The game only ends between 6.4 and 6.6 s after the death.
		Host.Run(5.8f);
		Assert.False(Globals.finPartida);
		Host.Run(0.2f);
		Assert.Equal((true, 1), (Globals.finPartida, PlayerPrefs.GetInt("numVecesMuerto")));
	}

	[Fact]
	public void AlMorirEnMision9CargaFINALMUNDO1()
	{
		// In this scene, death loads FINALMUNDO1 between 2.4 and 2.6 s after the hit, and the game
		// does not end.
		Globals.escenaCargada = "Mision9-PisoMedeiros";
		Jugador();
		Host.Scene("FINALMUNDO1", () => { });
		jugador.SendMessage("EnemyHitPlayer", 100);
		Host.Run(2.4f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("FINALMUNDO1", Application.loadedLevelName);
		Assert.False(Globals.finPartida);
	}

	[Fact]
	public void EfectoGolpeRecibido()
	{
		Jugador();
		jugador.SendMessage("EnemyHitPlayer", 20);
		jugador.SendMessage("efectoGolpeRecibido");
		// After the 20-point hit the red plane's alpha is 8000/18000, about 0.4444; it fades to 0
		// within half a second.
		Assert.Equal(8000f / 18000, status.PlanoVida.renderer.material.color.a, 4);
		Host.Run(0.5f);
		Assert.Equal(0, status.PlanoVida.renderer.material.color.a);
	}
}
