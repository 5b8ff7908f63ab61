using UnityEngine;
using Xunit;

public class GestorBotonAccionTests : EscenaJugador
{
	void Escena()
	{
		Jugador();
		jugador.AddComponent<GestorBotonAccion>();
	}

	static GameObject Disparador(string nombre, string tag, float z, Transform padre = null)
	{
		GameObject d = Objeto(nombre, padre, typeof(BoxCollider));
		d.collider.isTrigger = true;
		d.tag = tag;
		d.transform.position = new Vector3(0, 0, z);
		return d;
	}

	void Mover(float z) { jugador.transform.position = new Vector3(0, 0, z); Host.Step(0.02f); }

	[Fact]
	public void UnEnemigoAlAlcanceActivaElCuerpoACuerpo()
	{
		Escena();
		Disparador("Zombie", "Enemigo", 3);
		Host.Run(0.6f);
		Mover(2.5f);
		Assert.True(Globals.ataqueACuerpo);
		Mover(0);
		Assert.False(Globals.ataqueACuerpo);
	}

	[Theory]
	[InlineData(false, "")]
	[InlineData(true, "Mision2-Rellano")]
	public void UnaPuertaRellenaSuDestinoYAlSalirSinVerlaSeBorra(bool visible, string puertaAlSalir)
	{
		Globals.mision = 2;
		Escena();
		GameObject puerta = Disparador("Rellano", "Puerta", 3);
		DestinoPuerta d = puerta.AddComponent<DestinoPuerta>();
		d.posDestino = new Vector3(1, 2, 3);
		d.rotDestino = new Vector3(0, 90, 0);
		d.puertaAbierta = true;
		d.numFrase = 4;
		puerta.AddComponent<MeshRenderer>().enabled = visible;
		Host.Run(0.6f);
		Mover(2.5f);
		Assert.Equal("Mision2-Rellano", Globals.puerta);
		Assert.Equal(new Vector3(1, 2, 3), Globals.posDestino);
		Assert.Equal(new Vector3(0, 90, 0), Globals.rotDestino);
		Assert.True(Globals.puertaAbierta);
		Assert.Equal(4, Globals.puertaNumFrase);
		Globals.avisadoDePuertaCerrada = true;
		Mover(0);
		Assert.Equal(puertaAlSalir, Globals.puerta);
		Assert.Equal(visible, Globals.avisadoDePuertaCerrada);
	}

	[Fact]
	public void UnaPuertaInteriorSeAbreUnaVez()
	{
		Escena();
		GameObject puerta = Objeto("PuertaPiso3");
		Clips(puerta, 2, "abrirPuertaPiso");
		Disparador("Hoja", "PuertaInterior", 3, puerta.transform).AddComponent<Rigidbody>();
		GameObject sonidos = Objeto("AbrirPuertaInterior");
		for (int i = 0; i < 3; i++) Sonido(i.ToString(), sonidos.transform);
		GameObject huella = Objeto("PuertaPiso3", Objeto("FootPrints").transform);
		Host.Run(0.6f);
		Mover(2.5f);
		Assert.True(puerta.animation.IsPlaying("abrirPuertaPiso"));
		Assert.Equal("Untagged", puerta.transform.Find("Hoja").tag);
		Assert.Null(puerta.transform.Find("Hoja").rigidbody);
		Assert.True(huella);
		Host.Run(0.85f);
		Assert.False(huella);
		Host.Run(1);
		Assert.Null(puerta.animation);
		Host.Run(2);
		foreach (Transform s in sonidos.transform) s.audio.Stop();
		Mover(0);
		Mover(2.5f);
		foreach (Transform s in sonidos.transform) Assert.False(s.audio.isPlaying);
	}
}
