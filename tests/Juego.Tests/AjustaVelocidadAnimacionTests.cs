using UnityEngine;
using Xunit;

public class AjustaVelocidadAnimacionTests : Escena
{
	// Named models get their clip's own speed; any other object gets 0.25 on every clip of its
	// animation; the three teenagers of mission 15 then get 0.18 for getting up.
	[Theory]
	[InlineData("zombie_animated A", "shamble", 0.5f, 1f)]
	[InlineData("Camion", "camion", 0.76f, 1f)]
	[InlineData("HelicopteroMax", "Take 001", 0.5f, 1f)]
	[InlineData("Farola", "balanceo", 0.25f, 0.25f)]
	[InlineData("Adolescente2Mision15", "levantarse", 0.18f, 0.25f)]
	public void VelocidadPorNombre(string nombre, string clip, float velocidad, float otros)
	{
		GameObject go = Objeto(nombre);
		Animation a = Clips(go, 1, clip, "otro");
		go.AddComponent<AjustaVelocidadAnimacion>();
		Host.Step(0.02f);
		Assert.Equal(velocidad, a[clip].speed);
		Assert.Equal(otros, a["otro"].speed);
		SinExcepciones();
	}
}
