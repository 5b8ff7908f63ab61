/*
 * Tests that FondoMenuAnimado slows the menu background clip and swaps the background textures
 * when Interferencia is called.
 */
using UnityEngine;
using Xunit;

public class FondoMenuAnimadoTests : Escena
{
	[Fact]
	public void ElFondoVaAMediaVelocidadYLaInterferenciaParpadea()
	{
		GameObject fondo = Objeto("FondoMenu", typeof(MeshRenderer), typeof(FondoMenuAnimado));
		Clips(fondo, 2, "FondoMenu").Play("FondoMenu");  // the scene's clip plays on its own
		fondo.GetComponent<FondoMenuAnimado>().texturasFondo = new Texture[] { Host.Texture("t0"), Host.Texture("t1"), Host.Texture("t2") };
		// The clip lasts 2 s but still plays at 3.9 s and stops by 4.1 s, so it runs at half
		// speed.
		Host.Run(3.9f);
		Assert.True(fondo.animation.IsPlaying("FondoMenu"));
		Host.Run(0.2f);
		Assert.False(fondo.animation.IsPlaying("FondoMenu"));
		fondo.SendMessage("Interferencia");  // as the clip's animation event calls it
		// t1 first, t2 0.12 s later, then back to t0 after another 0.1 s.
		Assert.Equal("t1", fondo.renderer.material.mainTexture.name);
		Host.Run(0.12f);
		Assert.Equal("t2", fondo.renderer.material.mainTexture.name);
		Host.Run(0.1f);
		Assert.Equal("t0", fondo.renderer.material.mainTexture.name);
	}
}
