/*
 * Loads the menu transition scene with the language set to ITA and expects the menu scene for that
 * language within 0.04 s.
 */
using UnityEngine;
using Xunit;

public class GoToMenuTests : Escena
{
	[Fact]
	public void UnaCargaLlevaAlMenuDelIdioma()
	{
		Globals.idioma = "ITA";
		Host.Scene("EscenaTransicionAMenu", () => Objeto("GoToMenu", typeof(GoToMenu)));
		Application.LoadLevel("EscenaTransicionAMenu");
		Host.Run(0.04f);
		Assert.Equal("01-Menu-ITA", Application.loadedLevelName);
		Assert.Equal("01-Menu-ITA", Globals.escenaCargada);
	}
}
