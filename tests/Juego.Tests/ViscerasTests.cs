/*
 * Checks that the eight viscera pieces are thrown upward at start, keep their size until 10 s,
 * then shrink until the object is gone.
 */
using UnityEngine;
using Xunit;

public class ViscerasTests : Escena
{
	[Fact]
	public void LosOchoTrozosSaltanA_Los10SegundosEncogenYDesaparecen()
	{
		GameObject v = Visceras();
		Rigidbody[] trozos = v.GetComponent<Visceras>().cuerpos;
		Host.Step(0.02f);
		// Each piece leaves with an upward speed of 2 and a sideways speed within ±2.
		Assert.All(trozos, t => Assert.Equal(2f, t.velocity.y));
		Assert.All(trozos, t => Assert.InRange(t.velocity.x, -2f, 2f));
		Host.Run(9.9f);
		Assert.All(trozos, t => Assert.Equal(Vector3.one, t.transform.localScale));
		Host.Run(0.2f);
		Assert.All(trozos, t => Assert.True(t.transform.localScale.x < 1));
		// The object is destroyed within 3 more seconds.
		Hasta(() => !v, 3);
	}
}
