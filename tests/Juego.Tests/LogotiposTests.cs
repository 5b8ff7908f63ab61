/*
 * Runs Logotipos over two textures and checks their timing: no logo for the first seconds, then
 * the first logo, then the second, then the load of 00-Idiomas.
 */
using UnityEngine;
using Xunit;

public class LogotiposTests : Escena
{
	[Fact]
	public void MuestraLosDosLogosYCargaIdiomas()
	{
		GameObject camara = Objeto("Main Camera", typeof(Camera));
		camara.tag = "MainCamera";
		GameObject planoLogos = Objeto("PlanoLogos", typeof(MeshRenderer));
		GameObject planoNegro = Objeto("PlanoNegro");
		Clips(planoNegro, 1, "FadeIn", "FadeOut");
		Logotipos logos = Objeto("Logotipos", typeof(Logotipos)).GetComponent<Logotipos>();
		logos.planoLogos = planoLogos;
		logos.planoNegro = planoNegro;
		logos.logoObvevik = Host.Texture("uno");
		logos.logoZalsania = Host.Texture("dos");

		// At 3.5 s no logo is shown and the fade-in runs at half speed.
		Host.Run(3.5f);
		Assert.Null(planoLogos.renderer.material.mainTexture);
		Assert.Equal(0.5f, planoNegro.animation["FadeIn"].speed);
		Host.Run(1);
		// By 4.5 s the first logo is on, and by 8.5 s the second.
		Assert.Equal("uno", planoLogos.renderer.material.mainTexture.name);
		Host.Run(4);
		Assert.Equal("dos", planoLogos.renderer.material.mainTexture.name);
		Assert.Equal("", Application.loadedLevelName);
		// The scene loads between 8.5 s and 12.5 s.
		Host.Run(4);
		Assert.Equal("00-Idiomas", Application.loadedLevelName);
		Assert.Equal("00-Idiomas", Globals.escenaCargada);
	}
}
