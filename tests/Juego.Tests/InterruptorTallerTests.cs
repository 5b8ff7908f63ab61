using UnityEngine;
using Xunit;

public class InterruptorTallerTests : EscenaJugador
{
	// The player, bare-handed, aims at the switch: a first press finds it, the next ones work it.
	[Fact]
	public void LaPersianaSubeYBajaSinCortarSuClip()
	{
		Jugador("Manos");
		InterruptorTaller it = Interruptor();
		Animation cierre = it.cierre;
		AudioSource ruido = cierre.transform.Find("Roller_Door04").audio;
		Pulsar(0.02f, KeyCode.Space);
		Host.Run(1);
		Assert.False(cierre.isPlaying);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.IsPlaying("levantarCierre") && ruido.isPlaying && it.levantado);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.IsPlaying("levantarCierre"));
		Host.Run(2);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.IsPlaying("bajarCierre") && !it.levantado);
	}
}
