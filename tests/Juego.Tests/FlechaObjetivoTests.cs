/*
 * Tests FlechaObjetivo, which points a SmoothLookAt at the first of its named targets that exists
 * and moves on when that one goes. Flecha places the named objects and links the arrow's two
 * components. One test removes the firemen's target by walking onto it, and the theory drops the
 * first targets to see which one the arrow picks.
 */
using UnityEngine;
using Xunit;

public class FlechaObjetivoTests : EscenaJugador
{
	static SmoothLookAt Flecha(params string[] objetivos)
	{
		// The first name sits at x 10 (a yaw of 90 from the origin), the rest at z -10 (a yaw of
		// 180).
		for (int i = 0; i < objetivos.Length; i++) Objeto(objetivos[i]).transform.position = i == 0 ? new Vector3(10, 0, 0) : new Vector3(0, 0, -10);
		GameObject f = Objeto("Flecha", typeof(SmoothLookAt), typeof(FlechaObjetivo));
		return f.GetComponent<FlechaObjetivo>().sm = f.GetComponent<SmoothLookAt>();
	}

	// The firemen's arrow goes when the player reaches it; then the arrow turns to the helmet.
	[Fact]
	public void ApuntaAlPrimerObjetivoYLuegoAlSiguiente()
	{
		Jugador();
		SmoothLookAt flecha = Flecha("flechaBOMBEROS", "casco");
		GameObject bomberos = GameObject.Find("flechaBOMBEROS");
		bomberos.AddComponent<BoxCollider>().isTrigger = true;
		bomberos.AddComponent<flechaBomberos>();
		Host.Run(2);
		Assert.Equal(90, flecha.transform.eulerAngles.y, 0);
		jugador.transform.position = new Vector3(10, 0, 0);
		Host.Step(0.02f);
		// Walking onto the trigger destroyed flechaBOMBEROS.
		Assert.False(bomberos);
		Host.Run(2);
		Assert.Equal(180, flecha.transform.eulerAngles.y, 0);
	}

	[Theory]
	[InlineData("ropa", "linterna", "Bombero3")]
	[InlineData("linterna", "Bombero3")]
	[InlineData("Bombero3")]
	public void SinLosPrimerosBuscaLosSiguientes(params string[] presentes)
	{
		// No player here: only the target lookup is checked.
		SmoothLookAt flecha = Flecha(presentes);
		Host.Step(0.02f);
		Assert.Equal(presentes[0], flecha.target.name);
	}
}
