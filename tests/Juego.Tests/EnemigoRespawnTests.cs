/*
 * Checks EnemigoRespawn: a spawn point that brings out a zombie when the player comes near and
 * removes it when the player goes away. Punto builds a point from the Zombi prefab, and Escenario
 * adds the zombie sounds, FIN and the player. The tests cover the zombie's id, the parenting
 * between point and zombie, cleanup after a death, ids already recorded as dead in FinMision, the
 * ProtegerZona target and mission 15's delayed start.
 */
using UnityEngine;
using Xunit;

public class EnemigoRespawnTests : Escena
{
	FinMision fin;

	EnemigoRespawn Punto(string nombre, Vector3 pos)
	{
		// The test expects the object name, such as "3", as the id of the zombie it spawns.
		EnemigoRespawn r = Objeto(nombre, typeof(EnemigoRespawn)).GetComponent<EnemigoRespawn>();
		r.transform.position = pos;
		r.enemyPrefab = Host.Prefab(Zombi("Zombi"));
		return r;
	}

	Transform Escenario(Vector3 jugador)
	{
		SonidosZombi();
		fin = Fin();
		return Jugador(jugador).transform;
	}

	[Fact]
	public void SacaSuZombieAlAcercarseElJugadorYLoQuitaAlAlejarse()
	{
		Transform jugador = Escenario(new Vector3(0, 0, 30));
		EnemigoRespawn r = Punto("3", Vector3.zero);
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("Zombi(Clone)"));
		// The player at 30 gets no zombie; once he is at 9, the zombie appears within one frame.
		jugador.position = new Vector3(0, 0, 9);
		Host.Step(0.02f);
		GameObject z = GameObject.Find("Zombi(Clone)");
		Assert.Equal(3, z.GetComponent<ZombieStatus>().id);
		// The point becomes a child of its zombie and, after 0.3 s, shares its position.
		Assert.Equal(z.transform, r.transform.parent);
		Host.Run(0.3f);
		Assert.Equal(z.transform.position, r.transform.position);
		SteeringAgentComponent pasos = z.GetComponent<SteeringAgentComponent>();
		// When the player moves away, steering is disabled and the zombie is destroyed. The point
		// survives and has no parent.
		jugador.position = new Vector3(0, 0, 40);
		Host.Step(0.02f);
		Assert.False(pasos.enabled);
		Assert.False(z);
		Assert.True(r && r.transform.parent == null);
		jugador.position = r.transform.position + new Vector3(0, 0, 9);
		Host.Step(0.02f);
		z = GameObject.Find("Zombi(Clone)");
		// This much damage makes one hit kill the zombie. Once it is dead, both zombie and point
		// are gone.
		Globals.damageToEnemy = 5000;
		Golpe(z.transform);
		jugador.position = new Vector3(0, 0, 60);
		Host.Run(0.04f);
		Assert.False(z);
		Assert.False(r);
	}

	[Fact]
	public void UnIdYaMuertoSeQuitaAlEmpezarYAlVolverAHabilitarse()
	{
		Escenario(new Vector3(0, 0, 30));
		// One frame runs before zombiesMuertos is written.
		Host.Step(0.02f);
		fin.zombiesMuertos[3] = true;
		EnemigoRespawn tres = Punto("3", Vector3.zero);
		EnemigoRespawn cuatro = Punto("4", Vector3.zero);
		Host.Step(0.02f);
		Assert.False(tres);
		Assert.True(cuatro);
		fin.zombiesMuertos[4] = true;
		// Turning the point off and on again repeats the dead-id check, this time for id 4.
		cuatro.enabled = false;
		cuatro.enabled = true;
		Host.Step(0.02f);
		Assert.False(cuatro);
	}

	[Fact]
	public void EnProtegerZonaApuntaAUnPuntoAProtegerYSuZombieLoAtaca()
	{
		Escenario(new Vector3(0, 0, 60));
		fin.tipoMision = "ProtegerZona";
		fin.puntosParaProteger = new[] { Objeto("PuntoA", typeof(NPC_AProteger)).transform, Objeto("PuntoB", typeof(NPC_AProteger)).transform };
		fin.puntosParaProteger[0].position = new Vector3(0, 0, 8);
		fin.puntosParaProteger[1].position = new Vector3(8, 0, 0);
		EnemigoRespawn r = Punto("3", Vector3.zero);
		Host.Step(0.02f);
		Assert.Contains(Globals.zonaAProteger.transform, fin.puntosParaProteger);
		Assert.Equal(Globals.zonaAProteger.transform, r.player);
		NPC_AProteger zona = Globals.zonaAProteger.GetComponent<NPC_AProteger>();
		// The zone's NPC_AProteger health must fall below 4 within 3 s.
		Hasta(() => zona.health < 4, 3);
	}

	// Without a player (hidden by PreStage) it switches itself off; a load of mission 15 turns it on 20 s later.
	[Fact]
	public void EnLaMision15SinJugadorSeApagaYTrasLaCargaVuelve()
	{
		Globals.mision = 15;
		EnemigoRespawn r = null;
		Host.Scene("Mision15-Barrio", () => { SonidosZombi(); fin = Fin(); r = Punto("3", Vector3.zero); });
		Application.LoadLevel("Mision15-Barrio");
		Host.Run(0.1f);
		Assert.False(r.enabled);
		Transform jugador = Jugador(new Vector3(0, 0, 30)).transform;
		// The turn-on comes at 20 s, checked both at 19.9 s and at 20.1 s.
		Host.Run(19.8f);
		Assert.False(r.enabled);
		Host.Run(0.2f);
		Assert.True(r.enabled);
		Assert.Equal(jugador, r.player);
	}
}
