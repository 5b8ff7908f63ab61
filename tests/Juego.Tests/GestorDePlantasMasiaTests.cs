/*
 * Tests that GestorDePlantasMasia switches colliders by the player's height.
 */
using UnityEngine;
using Xunit;

public class GestorDePlantasMasiaTests : EscenaJugador
{
	[Fact]
	public void CambianPorLaAltura13()
	{
		Jugador();
		GameObject cero = Objeto("PlantaCero", typeof(BoxCollider)), uno = Objeto("PlantaUno");
		Collider escalera = Objeto("Escalera", cero.transform, typeof(BoxCollider)).collider, suelo = Objeto("Suelo", uno.transform, typeof(BoxCollider)).collider;
		suelo.enabled = false;
		GestorDePlantasMasia g = Objeto("Plantas", typeof(GestorDePlantasMasia)).GetComponent<GestorDePlantasMasia>();
		g.plantaCero = cero;
		g.plantaUno = uno;
		foreach (float y in new[] { 0, 13 })
		{
			jugador.transform.position = new Vector3(0, y, 0);
			Host.Step(0.02f);
			// At y 0, PlantaCero's collider and the stairs are off and the upper floor is on; at
			// 13 this is reversed.
			Assert.Equal((y == 13, y == 13, y < 13), (cero.collider.enabled, escalera.enabled, suelo.enabled));
		}
	}
}
