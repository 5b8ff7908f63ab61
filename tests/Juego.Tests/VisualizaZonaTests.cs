/*
 * Checks that VisualizaZona writes the name of each newly loaded scene into its GUIText. For the
 * transition scene, the text also names the destination door from Globals.puerta.
 */
using UnityEngine;
using Xunit;

public class VisualizaZonaTests : Escena
{
	[Fact]
	public void TrasCadaCargaMuestraLaEscenaYEnLaTransicionLaPuerta()
	{
		GameObject zona = Objeto("Zona", typeof(GUIText), typeof(VisualizaZona));
		Host.Step(0.02f);
		Application.LoadLevel("Mision1-Calle");
		Host.Step(0.02f);
		Assert.Equal("Mision1-Calle", zona.guiText.text);
		// The door only appears in the text for EscenaTransicion.
		Globals.puerta = "PuertaTaller";
		Application.LoadLevel("EscenaTransicion");
		Host.Step(0.02f);
		Assert.Equal("EscenaTransicion hacia PuertaTaller", zona.guiText.text);
	}
}
