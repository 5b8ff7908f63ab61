/*
 * Checks how RespawnDeRespawns creates EnemigoRespawn points: a batch when it starts, one more for
 * each death and a batch on demand through a message. Escenario builds a respawn point whose enemy
 * prefab is a zombie and hands a prefab of that point to RespawnDeRespawns. The tests read the
 * names of the points that then exist. Deaths are simulated by raising Globals.numZombies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RespawnDeRespawnsTests : Escena
{
	/// <summary>
	/// partida becomes zombiesDePartidaEnRespawn and mas becomes numZombies on the respawner; the
	/// player is placed 20 units away along z.
	/// </summary>
	RespawnDeRespawns Escenario(int partida, int mas)
	{
		SonidosZombi();
		Fin();
		Jugador(new Vector3(0, 0, 20));
		GameObject punto = Objeto("Respawn", typeof(EnemigoRespawn));
		punto.GetComponent<EnemigoRespawn>().enemyPrefab = Host.Prefab(Zombi("Zombi"));
		RespawnDeRespawns r = Objeto("Respawns", typeof(RespawnDeRespawns)).GetComponent<RespawnDeRespawns>();
		r.respawn = Host.Prefab(punto);
		r.respawnArray = new GameObject[0];
		r.zombiesDePartidaEnRespawn = partida;
		r.numZombies = mas;
		return r;
	}

	/// <summary>
	/// Lists the names of every EnemigoRespawn in the scene, clones included.
	/// </summary>
	static string[] Puntos() { return Object.FindObjectsOfType(typeof(EnemigoRespawn)).Select(p => p.name).ToArray(); }

	[Fact]
	public void SacaUnaTandaAlEmpezarYUnoMasPorMuerteHastaAgotarse()
	{
		Globals.mision = 2;
		Globals.numZombies = 2;
		Escenario(2, 1);
		Host.Step(0.02f);
		// With mission 2, two zombies already counted and partida 2, the first step creates four
		// points named "3" to "6".
		Assert.Equal(new[] { "3", "4", "5", "6" }, Puntos());
		Host.Step(0.02f);
		// No zombie has come out of those points yet.
		Assert.Null(GameObject.Find("Zombi(Clone)"));
		// Raising the count stands for one death, which adds point "7" with a range of 30 and a
		// zombie whose id is 7.
		Globals.numZombies++;
		Host.Run(0.06f);
		Assert.Equal(new[] { "3", "4", "5", "6", "7" }, Puntos());
		Assert.Equal(30f, GameObject.Find("7").GetComponent<EnemigoRespawn>().spawnRange);
		Assert.Equal(7, GameObject.Find("Zombi(Clone)").GetComponent<ZombieStatus>().id);
		Globals.numZombies++;
		Host.Run(0.06f);
		// With mas at 1, a second death adds no point.
		Assert.Equal(5, Puntos().Length);
	}

	[Theory]
	[InlineData(12, -1, "1")]
	[InlineData(3, 9, "9")]
	public void EnLasMisiones12Y17SeLlamanUnoYConIdFijoSeLlamanAsi(int mision, int idFijo, string nombre)
	{
		Globals.mision = mision;
		Escenario(1, 0).idFijo = idFijo;
		Host.Step(0.02f);
		// With partida 1 there are as many points as the mission number: twelve named "1" for
		// mission 12, or three named "9" when idFijo is 9.
		Assert.Equal(Enumerable.Repeat(nombre, mision), Puntos());
	}

	[Fact]
	public void GeneraZombiesPorMensaje()
	{
		RespawnDeRespawns r = Escenario(0, 0);
		Host.Step(0.02f);
		// The message takes effect at once: the points are checked with no step in between.
		r.SendMessage("GeneraZombies", 2);
		Assert.Equal(new[] { "1", "2" }, Puntos());
	}
}
