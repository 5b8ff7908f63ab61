/*
 * Builds a zombie with GordaIA, its chase turned off and a looping ambient sound. It then checks
 * the wake-up when the player comes near, and the order of sounds after death and resurrection.
 */
using UnityEngine;
using Xunit;

public class GordaIATests : Escena
{
	GordaIA gorda;

	GameObject Escenario()
	{
		SonidosZombi();
		// The player starts 15 units away, which does not wake it; moving the player to 9 does.
		Jugador(new Vector3(0, 0, 15));
		Fin();
		GameObject z = Zombi("GORDA");
		gorda = z.AddComponent<GordaIA>();
		gorda.interComp = z.GetComponent<Interaction_Chase>();
		// Off at the start, so any movement afterwards comes from GordaIA enabling the chase.
		gorda.interComp.enabled = false;
		gorda.grito = Objeto("Grito", typeof(AudioSource)).audio;
		gorda.grito.clip = Host.Clip("grito", 3);
		gorda.monsters = Objeto("Monsters", typeof(AudioSource)).audio;
		gorda.monsters.clip = Host.Clip("monsters", 3);
		gorda.monsters.loop = true;
		gorda.monsters.Play();
		Objeto("Ataque", typeof(AudioSource)).audio.clip = Host.Clip("ataque", 3);
		return z;
	}

	[Fact]
	public void QuietaHastaQueElJugadorSeAcercaLuegoGritaYPersigue()
	{
		GameObject z = Escenario();
		Host.Run(1);
		Assert.Equal(Vector3.zero, z.transform.position);
		Assert.False(gorda.grito.isPlaying);
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 9);
		Host.Step(0.02f);
		Assert.True(gorda.grito.isPlaying && !gorda.monsters.isPlaying);
		Assert.True(gorda.interComp.enabled);
		Assert.False(gorda.enabled);
		Host.Run(0.5f);
		Assert.True(z.transform.position.z > 0);
	}

	[Fact]
	public void AlMorirCallaYAlResucitarSuenaElAmbienteUnSegundoYLuegoElGrito()
	{
		GameObject z = Escenario();
		// One resurrection is allowed, so the 5000-damage hit kills it and it comes back.
		z.GetComponent<ZombieStatus>().numResurrecciones = 1;
		Host.Step(0.02f);
		Globals.damageToEnemy = 5000;
		Golpe(z.transform);
		Assert.False(gorda.monsters.isPlaying || gorda.grito.isPlaying);
		Hasta(() => gorda.monsters.isPlaying, 10);
		// Counted from when the ambient sound restarts: it still plays alone at 0.98 s and has
		// been replaced by the scream by 1.02 s.
		Host.Run(0.98f);
		Assert.True(gorda.monsters.isPlaying && !gorda.grito.isPlaying);
		Host.Run(0.04f);
		Assert.True(!gorda.monsters.isPlaying && gorda.grito.isPlaying);
	}
}
