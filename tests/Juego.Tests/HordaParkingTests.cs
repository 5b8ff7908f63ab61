/*
 * Walks a player into the HordaParking trigger. It checks that the shutter opens with its sound,
 * that each spawn point receives GeneraZombies 1, and that the trigger object is removed.
 */
using UnityEngine;
using Xunit;

public class HordaParkingTests : Escena
{
	[Fact]
	public void AbreElCierreYSacaUnZombiePorPuntoTrasTresCuartos()
	{
		GameObject cierre = Objeto("Cierre", typeof(AudioSource));
		cierre.audio.clip = Host.Clip("persiana", 2);
		Clips(cierre, 2, "Abrir");
		Receptor z1 = Objeto("Z1", typeof(Receptor)).GetComponent<Receptor>();
		Receptor z2 = Objeto("Z2", typeof(Receptor)).GetComponent<Receptor>();
		GameObject horda = Objeto("HordaParking", typeof(BoxCollider), typeof(HordaParking));
		horda.collider.isTrigger = true;
		HordaParking hp = horda.GetComponent<HordaParking>();
		hp.cierre = cierre.animation;
		hp.z1 = z1.gameObject;
		hp.z2 = z2.gameObject;
		GameObject player = Objeto("Player", typeof(BoxCollider), typeof(Rigidbody));
		// Starts outside the trigger; moving the player to the origin is what sets it off.
		player.transform.position = new Vector3(0, 0, -5);

		Host.Run(0.5f);
		Assert.False(cierre.animation.isPlaying);
		player.transform.position = Vector3.zero;
		Host.Step(0.02f);
		Assert.True(cierre.animation.IsPlaying("Abrir"));
		Assert.True(cierre.audio.isPlaying);
		Host.Run(0.7f);
		Assert.Empty(z1.recibidos);
		Assert.True(horda);
		// The spawn falls between 0.72 s and 0.78 s after the player enters, where three quarters
		// of a second lies.
		Host.Run(0.06f);
		Assert.Equal(new[] { "GeneraZombies 1" }, z1.recibidos);
		Assert.Equal(new[] { "GeneraZombies 1" }, z2.recibidos);
		Assert.False(horda);
	}
}
