/*
 * Checks that a ZombieResucita child leaves its parent zombie at zero health. A hit on that zombie
 * then counts no kill and plays neither a hit animation nor a death animation.
 */
using UnityEngine;
using Xunit;

public class ZombieResucitaTests : Escena
{
	[Fact]
	public void MarcaMuertoASuZombiePadre()
	{
		SonidosZombi();
		Jugador(new Vector3(0, 0, 40));
		Fin();
		GameObject z = Zombi("ZombieResucita");
		Objeto("Resucitador", z.transform, typeof(ZombieResucita));
		Host.Step(0.02f);
		Assert.Equal(0, z.GetComponent<ZombieStatus>().health);
		Golpe(z.transform, 0);
		// The hit counts no kill.
		Assert.Equal(0, Globals.numZombies);
		Assert.False(z.animation.IsPlaying("GolpeEnCabeza"));
		Assert.False(z.animation.IsPlaying("die"));
	}
}
