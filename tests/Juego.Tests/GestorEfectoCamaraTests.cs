/*
 * Tests GestorEfectoCamara, which shows blood on a plane in front of the camera: timed effects
 * from the start and one on demand. Montar builds the inactive plane with its clips, the two blood
 * prefabs and the three textures the script loads by name.
 */
using UnityEngine;
using Xunit;

public class GestorEfectoCamaraTests : Escena
{
	GestorEfectoCamara Montar()
	{
		CamaraPrincipal();
		GestorEfectoCamara gestor = Objeto("GestorEfectoCamara", typeof(GestorEfectoCamara)).GetComponent<GestorEfectoCamara>();
		gestor.planoEfecto = Objeto("PlanoEfecto", typeof(MeshRenderer));
		gestor.planoEfecto.active = false;
		Clips(gestor.planoEfecto, 1, "salpicadura", "golpeSangre");
		gestor.particulasSangre = new GameObject[] { Host.Prefab(Objeto("SangreTipo1")), Host.Prefab(Objeto("SangreTipo2")) };
		foreach (string t in new[] { "SalpicaduraSangre", "CristalRoto", "SangreGolpeRecibido" }) Host.Asset(t, Host.Texture(t));
		return gestor;
	}

	[Fact]
	public void SangreTipo1A2sYTipo2A7s()
	{
		GestorEfectoCamara gestor = Montar();
		GameObject plano = gestor.planoEfecto;
		// Nothing shows before 1.9 s; by 2.1 s the first blood and the splash are on.
		Host.Run(1.9f);
		Assert.False(plano.active);
		Host.Run(0.2f);
		Transform sangre = Camera.main.transform.Find("SangreTipo1(Clone)");
		Assert.Equal(new Vector3(0, -0.07f, 0.5f), sangre.localPosition);
		Assert.True(plano.active);
		Assert.Equal("SalpicaduraSangre", plano.renderer.material.mainTexture.name);
		Assert.True(plano.animation.IsPlaying("salpicadura"));
		Host.Run(1);
		// After the 1-second clip the texture is cleared and the plane hidden again.
		Assert.Null(plano.renderer.material.mainTexture);
		Assert.False(plano.active);
		Host.Run(4);
		// The second blood appears about five seconds after the first, closer to the camera, with
		// the broken glass texture.
		Assert.Equal(new Vector3(0, 0, 0.1f), Camera.main.transform.Find("SangreTipo2(Clone)").localPosition);
		Assert.Equal("CristalRoto", plano.renderer.material.mainTexture.name);
		Assert.True(plano.animation.IsPlaying("golpeSangre"));
		Host.Run(1);
		Assert.Null(plano.renderer.material.mainTexture);
		Assert.False(plano.active);
		SinExcepciones();
	}

	// Another object calls pintarGolpeSangre when the player is hit: the hit texture for one clip.
	[Fact]
	public void GolpeSangreMuestraLaTexturaDuranteElClip()
	{
		GestorEfectoCamara gestor = Montar();
		Host.Step(0.02f);
		gestor.SendMessage("pintarGolpeSangre");
		Assert.True(gestor.planoEfecto.active);
		Assert.Equal("SangreGolpeRecibido", gestor.planoEfecto.renderer.material.mainTexture.name);
		// Still playing at 0.9 s, cleared by 1.1 s, matching the 1-second clip.
		Host.Run(0.9f);
		Assert.True(gestor.planoEfecto.animation.IsPlaying("golpeSangre"));
		Host.Run(0.2f);
		Assert.Null(gestor.planoEfecto.renderer.material.mainTexture);
		Assert.False(gestor.planoEfecto.active);
		SinExcepciones();
	}
}
