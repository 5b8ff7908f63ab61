using UnityEngine;
using Xunit;

public class IdiomaTests : Escena
{
	static readonly string[] idiomas = { "ALE", "ENG", "ESP", "FRA", "ITA", "POR" };

	// The language scene: camera, black plane, background, hidden copyright and the six flags under "Banderas".
	static void Idiomas()
	{
		CamaraPrincipal();
		GameObject negro = Objeto("PlanoNegro");
		Clips(negro, 1, "FadeIn", "FadeOut");
		Objeto("Fondo", typeof(MeshRenderer));
		Objeto("Copyright", typeof(MeshRenderer)).renderer.enabled = false;
		GameObject banderas = Objeto("Banderas");
		Idioma idioma = Objeto("Idioma", typeof(Idioma)).GetComponent<Idioma>();
		idioma.planoNegro = negro;
		idioma.texturaINI = new Texture[] { Host.Texture("ini0"), Host.Texture("ini1"), Host.Texture("ini2") };
		idioma.copyrightText = new Texture[6];
		idioma.sonido = Host.Clip("clic", 0.3f);
		for (int i = 0; i < 6; i++)
		{
			GameObject b = Objeto(idiomas[i], banderas.transform, typeof(BoxCollider));
			// Flags sit at x -5, -3 … 5 on z 10, so ENG (i 1) is at x -3.
			b.transform.position = new Vector3(i * 2 - 5, 0, 10);
			Clips(b, 0.5f, "BanderaSelec");
			idioma.copyrightText[i] = Host.Texture("copyright" + idiomas[i]);
		}
	}

	static Vector3 Bandera(string nombre) { return GameObject.Find(nombre).transform.position; }
	static Renderer Copyright { get { return GameObject.Find("Copyright").renderer; } }

	[Fact]
	public void LaBanderaEligeElIdiomaYElSiguienteClicCargaSuMenu()
	{
		Idiomas();
		// Waits out the one-second fade-in before the first click.
		Host.Run(1.1f);
		Clic(Bandera("ENG"));
		Assert.Equal("ENG", Globals.idioma);
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("Banderas"));
		Assert.Equal("copyrightENG", Copyright.material.mainTexture.name);
		Assert.True(Copyright.enabled);
		Host.Run(1.1f);
		Clic(new Vector3(0, 0, 10));
		// The menu is not loaded at once; it follows after the fade.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1.1f);
		Assert.Equal("01-Menu-ENG", Application.loadedLevelName);
		Assert.Equal("01-Menu-ENG", Globals.escenaCargada);
	}

	[Fact]
	public void EnModoDemoCualquierBanderaDaEspanyol()
	{
		Globals.modoDemo = true;
		Idiomas();
		Host.Run(1.1f);
		Clic(Bandera("ENG"));
		Host.Run(1.1f);
		Assert.Equal("ESP", Globals.idioma);
		Assert.Equal("copyrightESP", Copyright.material.mainTexture.name);
	}

	[Fact]
	public void UnClicDuranteElFundidoOFueraDeLasBanderasNoEligeNada()
	{
		Idiomas();
		Host.Run(0.5f);
		Clic(Bandera("FRA"));
		Host.Run(0.6f);
		// y 4 is above every flag, so this click hits none of them.
		Clic(new Vector3(0, 4, 10));
		Host.Run(2.2f);
		Assert.NotNull(GameObject.Find("Banderas"));
		Assert.False(Copyright.enabled);
		Assert.Equal("ESP", Globals.idioma);
		// The first flag click after the fade takes effect at once.
		Clic(Bandera("ITA"));
		Assert.Equal("ITA", Globals.idioma);
	}
}
