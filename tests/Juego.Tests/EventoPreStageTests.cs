using UnityEngine;
using Xunit;

public class EventoPreStageTests : Escena
{
	// The mission 14 scene's own objects: respawns "0"-"3" (off, far from the player), Evento16 with
	// an inactive zombie, and EventoPreStage.
	internal static void Mision14()
	{
		for (int i = 0; i < 4; i++)
		{
			GameObject r = Objeto(i.ToString(), typeof(EnemigoRespawn));
			r.transform.position = new Vector3(100, 0, 0);
			r.GetComponent<EnemigoRespawn>().enabled = false;
		}
		Objeto("Zombie", Objeto("Evento16").transform).active = false;
		Objeto("EventoPreStage", typeof(EventoPreStage));
	}

	// Reached through a door, with no PreStage: Evento16 and the respawns come on at once.
	[Fact]
	public void SinPreStageActivaEvento16YLosRespawns()
	{
		Globals.mision = 14;
		Host.Scene("Mision14-Parking", () =>
		{
			FinMision fin = Objeto("FIN", typeof(FinMision)).GetComponent<FinMision>();
			fin.enabled = false;
			fin.finalesMisionesIdiomas = new GameObject[6];
			fin.numZombies = 4;
			Objeto("Player", Objeto("First Person Controls").transform);
			Mision14();
		});
		Host.Load("Mision14-Parking");
		Host.Step(0.02f);
		Assert.True(GameObject.Find("Zombie"));
		for (int i = 0; i < 4; i++)
		{
			EnemigoRespawn r = GameObject.Find(i.ToString()).GetComponent<EnemigoRespawn>();
			Assert.True(r.enabled);
			Assert.Same(GameObject.Find("Player").transform, r.player);
		}
		SinExcepciones();
	}

	// With the kept PreStage in the scene it leaves both to PreStage.
	[Fact]
	public void ConPreStageNoHaceNada()
	{
		Objeto("PreStage");
		Object.DontDestroyOnLoad(GameObject.Find("PreStage"));
		Host.Scene("Mision14-Parking", Mision14);
		Host.Load("Mision14-Parking");
		Host.Run(0.1f);
		Assert.False(GameObject.Find("Evento16").transform.Find("Zombie").gameObject.active);
		Assert.False(GameObject.Find("0").GetComponent<EnemigoRespawn>().enabled);
		SinExcepciones();
	}
}
