using UnityEngine;
using Xunit;

public class InterruptorTallerTests : EscenaJugador
{
	// The player, bare-handed, aims at the switch: a first press finds it, the next ones work it.
	[Fact]
	public void LaPersianaSubeYBajaSinCortarSuClip()
	{
		Jugador("Manos");
		InterruptorTaller it = Objeto("Interruptor", typeof(BoxCollider), typeof(InterruptorTaller)).GetComponent<InterruptorTaller>();
		it.tag = "Interactuable";
		it.transform.position = new Vector3(0, 0.78f, 1.5f);
		Animation cierre = it.cierre = Clips(Objeto("Cierre"), 2, "levantarCierre", "bajarCierre");
		AudioSource ruido = Sonido("Roller_Door04", cierre.transform).audio;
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
