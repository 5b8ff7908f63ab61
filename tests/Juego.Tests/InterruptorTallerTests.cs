using UnityEngine;
using Xunit;

public class InterruptorTallerTests : EscenaJugador
{
	// The player, bare-handed, aims at the switch: a first press finds it, the next ones work it.
	[Fact]
	public void LaPersianaSubeYBajaSinCortarSuClip()
	{
		Jugador("Manos");
		GameObject interruptor = Objeto("Interruptor", typeof(BoxCollider), typeof(InterruptorTaller));
		interruptor.tag = "Interactuable";
		interruptor.transform.position = new Vector3(0, 0.78f, 1.5f);
		GameObject cierre = Objeto("Cierre");
		Clips(cierre, 2, "levantarCierre", "bajarCierre");
		AudioSource ruido = Sonido("Roller_Door04", cierre.transform).audio;
		InterruptorTaller it = interruptor.GetComponent<InterruptorTaller>();
		it.cierre = cierre.animation;
		Host.Run(0.6f);
		Pulsar(0.02f, KeyCode.Space);
		Host.Run(1);
		Assert.False(cierre.animation.isPlaying);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.animation.IsPlaying("levantarCierre"));
		Assert.True(ruido.isPlaying);
		Assert.True(it.levantado);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.animation.IsPlaying("levantarCierre"));
		Host.Run(2);
		Pulsar(0.02f, KeyCode.Space);
		Assert.True(cierre.animation.IsPlaying("bajarCierre"));
		Assert.False(it.levantado);
	}
}
