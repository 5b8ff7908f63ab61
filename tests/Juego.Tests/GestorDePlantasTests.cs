using UnityEngine;
using Xunit;

public class GestorDePlantasTests : EscenaJugador
{
	// Once per crossing: a floor turned back on while the player stays above is left on.
	[Fact]
	public void CambianUnaVezAlCruzarLaAltura10()
	{
		Jugador();
		Collider cero = Objeto("PlantaCero", typeof(BoxCollider)).collider, uno = Objeto("PlantaUno", typeof(BoxCollider)).collider;
		GestorDePlantas g = Objeto("Plantas", typeof(GestorDePlantas)).GetComponent<GestorDePlantas>();
		g.plantaCero = cero.gameObject;
		g.plantaUno = uno.gameObject;
		foreach (var (y, c, u) in new[] { (0f, true, true), (11f, false, true), (12f, true, true), (0f, true, false) })
		{
			jugador.transform.position = new Vector3(0, y, 0);
			Host.Step(0.02f);
			Assert.Equal((c, u), (cero.enabled, uno.enabled));
			cero.enabled = true;
		}
	}
}
