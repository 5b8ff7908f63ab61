/*
 * Tests GestorBotonAccion on the player, which reacts to the triggers it enters and leaves by
 * their tags: enemies, doors and interior doors. Escena builds the player and a trigger 3 ahead,
 * and Mover places the player inside (z 2.5) or outside (z 0), stepping once each time.
 */
using UnityEngine;
using Xunit;

public class GestorBotonAccionTests : EscenaJugador
{
	// The player with the action zone, and a trigger in front of it.
	GameObject Escena(string nombre, string tag, Transform padre = null)
	{
		Jugador();
		jugador.AddComponent<GestorBotonAccion>();
		GameObject d = Objeto(nombre, padre, typeof(BoxCollider));
		d.collider.isTrigger = true;
		d.tag = tag;
		d.transform.position = new Vector3(0, 0, 3);
		return d;
	}

	void Mover(float z) { jugador.transform.position = new Vector3(0, 0, z); Host.Step(0.02f); }

	[Fact]
	public void UnEnemigoActivaElCuerpoACuerpo()
	{
		Escena("Zombie", "Enemigo");
		Mover(2.5f);
		Assert.True(Globals.ataqueACuerpo);
		Mover(0);
		Assert.False(Globals.ataqueACuerpo);
	}

	[Theory]
	[InlineData(false, "")]
	[InlineData(true, "Mision2-Rellano")]
	public void UnaPuertaRellenaSuDestino(bool visible, string puertaAlSalir)
	{
		Globals.mision = 2;
		GameObject puerta = Escena("Rellano", "Puerta");
		DestinoPuerta d = puerta.AddComponent<DestinoPuerta>();
		d.posDestino = new Vector3(1, 2, 3);
		d.rotDestino = new Vector3(0, 90, 0);
		d.puertaAbierta = true;
		d.numFrase = 4;
		// Visibility decides what leaving does: the hidden door clears puerta and the warning
		// flag, while the visible one leaves both set.
		puerta.AddComponent<MeshRenderer>().enabled = visible;
		Mover(2.5f);
		// The scene name is built from mission 2 and the trigger's name, "Rellano".
		Assert.Equal(("Mision2-Rellano", d.posDestino, d.rotDestino, true, 4), (Globals.puerta, Globals.posDestino, Globals.rotDestino, Globals.puertaAbierta, Globals.puertaNumFrase));
		Globals.avisadoDePuertaCerrada = true;
		Mover(0);
		Assert.Equal((puertaAlSalir, visible), (Globals.puerta, Globals.avisadoDePuertaCerrada));
	}

	[Fact]
	public void UnaPuertaInteriorSeAbre()
	{
		GameObject puerta = Clips(Objeto("PuertaPiso3"), 2, "abrirPuertaPiso").gameObject;
		GameObject hoja = Escena("Hoja", "PuertaInterior", puerta.transform);
		hoja.AddComponent<Rigidbody>();
		Transform sonidos = Objeto("AbrirPuertaInterior").transform;
		for (int i = 0; i < 3; i++) Sonido(i.ToString(), sonidos);
		GameObject huella = Objeto("PuertaPiso3", Objeto("FootPrints").transform);
		Mover(2.5f);
		// The door opens, and its leaf loses its tag and its Rigidbody.
		Assert.True(puerta.animation.IsPlaying("abrirPuertaPiso") && hoja.tag == "Untagged" && !hoja.rigidbody);
		Host.Run(0.84f);
		// The footprint named like the door, under FootPrints, is removed between 0.84 and 0.86 s.
		Assert.True(huella);
		Host.Run(0.02f);
		Assert.False(huella);
		Host.Run(1);
		// About a second later the door's Animation component itself is gone.
		Assert.Null(puerta.animation);
	}
}
