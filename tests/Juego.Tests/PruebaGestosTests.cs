/*
 * Drives PruebaGestos with fake touches fed through Host.Touches and checks its two effects. A
 * touch at the given spot fires a single shot, which is logged as an error line. A drag in the
 * middle turns the object around Y. A touch held still leaves the rotation where it was.
 */
using UnityEngine;
using Xunit;

public class PruebaGestosTests : Escena
{
	[Fact]
	public void UnToqueAbajoADerechaDisparaHastaSoltar()
	{
		Objeto("Prueba", typeof(PruebaGestos));
		Host.Touches(new Touch(0, new Vector2(900, 100), TouchPhase.Began));
		Host.Step(0.02f);
		Host.Touches(new Touch(0, new Vector2(900, 100), TouchPhase.Ended));
		Host.Step(0.02f);
		// Calling Touches with no arguments leaves the screen with no touches, so the shot can
		// end.
		Host.Touches();
		Host.Run(0.1f);
		// Exactly one shot is logged for the whole tap.
		Assert.Single(Host.Log, "Error: ¡DISPARO!");
	}

	[Fact]
	public void UnArrastreGiraElObjeto()
	{
		GameObject o = Objeto("Prueba", typeof(PruebaGestos));
		// A horizontal drag of 30 pixels.
		Host.Touches(new Touch(0, new Vector2(500, 500), TouchPhase.Moved) { deltaPosition = new Vector2(30, 0) });
		Host.Step(0.02f);
		// One slerp of 0.04 toward 30 degrees.
		Assert.Equal(1.2f, o.transform.eulerAngles.y, 2);
	}

	// A touch held still in the turning zone leaves the rotation as it is.
	[Fact]
	public void UnToqueQuietoNoGira()
	{
		GameObject o = Objeto("Prueba", typeof(PruebaGestos));
		// Starting at 10 degrees shows that a stationary touch does not reset the rotation.
		o.transform.rotation = Quaternion.Euler(0, 10, 0);
		Host.Touches(new Touch(0, new Vector2(500, 500), TouchPhase.Stationary));
		Host.Step(0.02f);
		Assert.Equal(10f, o.transform.eulerAngles.y, 3);
	}
}
