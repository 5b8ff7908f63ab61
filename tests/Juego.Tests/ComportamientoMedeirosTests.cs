/*
 * Checks Medeiros' behaviour in a small scene that Escenario builds: zombie sounds, a player at a
 * chosen spot, and two patrol nodes at (0,0,10) and (10,0,10). Each test advances the host clock
 * and then checks his position, which clips are playing, and whether chase or patrol is enabled.
 * Modos, added to his object, counts the mode messages he sends.
 */
using UnityEngine;
using Xunit;

public class ComportamientoMedeirosTests : Escena
{
	GameObject Escenario(Vector3 jugador)
	{
		SonidosZombi();
		Jugador(jugador);
		Objeto("Nodo1", typeof(PatrolNodeComponent)).transform.position = new Vector3(0, 0, 10);
		Objeto("Nodo2", typeof(PatrolNodeComponent)).transform.position = new Vector3(10, 0, 10);
		return Medeiros();
	}

	[Fact]
	public void DespiertaA_Los2SegundosPatrullaYEnCadaPuntoPara5Segundos()
	{
		// The player stands far off at (50,0,-50), so detection cannot change the patrol timings.
		GameObject m = Escenario(new Vector3(50, 0, -50));
		// Waking takes 2 s. He is still at the origin at 1.9 s and walking at 2.1 s.
		Host.Run(1.9f);
		Assert.Equal(Vector3.zero, m.transform.position);
		Host.Run(0.2f);
		Assert.True(m.animation.IsPlaying("andar"));
		Hasta(() => Registrado("Llega a su destino"), 4);
		Vector3 parada = m.transform.position;
		Assert.True(Vector3.Distance(parada, new Vector3(0, 0, 10)) <= 2);
		Assert.True(m.animation.IsPlaying("idle") && m.animation.IsPlaying("observar"));
		// He pauses 5 s at the node: unmoved at 4.9 s, then moving at 5.1 s. His x grows as he
		// heads for Nodo2 at x = 10.
		Host.Run(4.9f);
		Assert.Equal(parada, m.transform.position);
		Host.Run(0.2f);
		Assert.True(m.transform.position.x > parada.x);
		Assert.True(m.animation.IsPlaying("andar"));
	}

	[Theory]
	[InlineData(2.5f, true)]
	[InlineData(-2.5f, false)]
	[InlineData(-0.8f, true)]
	public void DetectaAlJugadorCercaDelanteOMuyCercaDetras(float z, bool detecta)
	{
		// Medeiros stands at the origin. The player is either 2.5 ahead (seen), 2.5 behind (not
		// seen) or 0.8 behind (seen), and chase and patrol are always opposites.
		GameObject m = Escenario(new Vector3(0, 0, z));
		Host.Step(0.02f);
		Assert.Equal(detecta, m.GetComponent<Interaction_Chase>().enabled);
		Assert.Equal(!detecta, m.GetComponent<Interaction_Patrol>().enabled);
	}

	[Fact]
	public void PersigueCorriendoUnaVezYAlAlejarseVuelveAPatrullarAndandoUnaVez()
	{
		GameObject m = Escenario(new Vector3(0, 0, 8));
		// The range is raised to 10 so a player at z = 8 is inside it and one at z = 40 is
		// outside.
		m.GetComponent<ComportamientoMedeiros>().distanciaDeteccion = 10;
		Modos modos = m.AddComponent<Modos>();
		Host.Run(0.5f);
		Assert.Equal(1, modos.ataque);
		Assert.True(m.animation.IsPlaying("correr"));
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 40);
		Host.Run(2);
		Assert.Equal(1, modos.patrulla);
		Assert.True(m.GetComponent<Interaction_Patrol>().enabled);
		Assert.True(m.animation.IsPlaying("andar"));
	}
}

// Counts the mode messages that Medeiros' behaviour sends to his object.
public class Modos : MonoBehaviour
{
	/// <summary>
	/// Receives by name the messages that ComportamientoMedeiros sends to its object; each count
	/// should stay at 1 per mode change.
	/// </summary>
	public int ataque, patrulla;
	void MedeirosModoAtaque() { ataque++; }
	void MedeirosModoPatrulla() { patrulla++; }
}
