/*
 * Hits NPC_AProteger three times and checks its health, the temporary blood, and a single game
 * over with its fade-out.
 */
using UnityEngine;
using Xunit;

public class NPC_AProtegerTests : Escena
{
	[Fact]
	public void CadaGolpeCuestaSaludYAlLlegarACeroFallaLaFaseUnaVez()
	{
		FinMision fin = Fin();
		fin.planoNegro = Objeto("PlanoNegro");
		Clips(fin.planoNegro, 1, "FadeIn", "FadeOut");
		NPC_AProteger npc = Objeto("Nina", typeof(NPC_AProteger)).GetComponent<NPC_AProteger>();
		npc.damage = 2;
		npc.sangre = Host.Prefab(Objeto("Sangre"));
		Host.Step(0.02f);
		// After this hit health reads 2; the next hit ends the game.
		npc.SendMessage("EnemyHitPlayer", 7f);
		Assert.Equal(2, npc.health);
		GameObject sangre = GameObject.Find("Sangre(Clone)");
		Assert.True(sangre);
		Host.Run(2.9f);
		Assert.True(sangre);
		Host.Run(0.2f);
		// The blood copy lasts between 2.9 s and 3.1 s.
		Assert.False(sangre);
		Assert.False(Globals.finPartida);
		npc.SendMessage("EnemyHitPlayer", 7f);
		Assert.True(Globals.finPartida);
		// A third hit after the end logs nothing more.
		npc.SendMessage("EnemyHitPlayer", 7f);
		Assert.Single(Host.Log.FindAll(l => l.Contains("HAN MUERTO. FIN DE LA PARTIDA")));
		Assert.True(fin.planoNegro.animation.IsPlaying("FadeOut"));
	}
}
