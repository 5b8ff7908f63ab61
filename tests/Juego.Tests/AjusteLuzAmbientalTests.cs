using UnityEngine;
using Xunit;

public class AjusteLuzAmbientalTests : Escena
{
	// Missions 5 and 6 are dark, except the sixth floor of mission 5 that keeps its light; the rest are lighter.
	[Theory]
	[InlineData(5, "Mision5-Rellano", 0.0625f)]
	[InlineData(5, "Mision5-Piso6Der", 0.2f)]
	[InlineData(6, "Mision6-Taller", 0.0625f)]
	[InlineData(3, "Mision3-Rellano", 0.1171875f)]
	public void LuzPorMisionYEscena(int mision, string escena, float gris)
	{
		Globals.mision = mision;
		Host.Scene(escena, () => Objeto("Luz", typeof(AjusteLuzAmbiental)));
		Host.Load(escena);
		Host.Step(0.02f);
		Assert.Equal(new Color(gris, gris, gris, 1), RenderSettings.ambientLight);
		SinExcepciones();
	}
}
