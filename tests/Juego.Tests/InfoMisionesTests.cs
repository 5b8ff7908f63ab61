/*
 * Checks that InfoMisiones types phrases letter by letter in the chosen language and queues a
 * second one. It also checks that player control is held until the panel closes, and the timing of
 * the radio sounds.
 */
using UnityEngine;
using Xunit;

public class InfoMisionesTests : Escena
{
	[Fact]
	public void TecleaLaFraseDelIdiomaLetraALetraYEncolaLaSiguienteHastaCerrarElPanel()
	{
		InfoMisiones im = Info();
		Globals.idioma = "ENG";
		Globals.playerControlable = false;
		Host.Step(0.02f);
		// Phrase 0 is shown now and phrase 1 is queued behind it; the test expects both to be
		// typed in turn.
		im.pintarFrase(null, 0, true);
		im.pintarFrase(null, 1, false);
		Assert.True(im.panelInfo.animation.IsPlaying("panelInfoON"));
		Host.Run(0.9f);
		Assert.Equal("We", Texto(im));
		Assert.True(GameObject.Find("SonidoTextos").audio.isPlaying);
		// Each line of the finished text ends with two spaces before its line break.
		Hasta(() => Texto(im) == "Welcome to the fire station! We  \nhave just received an emergency  \ncall. ", 5);
		Host.Run(0.1f);
		Assert.False(GameObject.Find("SonidoTextos").audio.isPlaying);
		Hasta(() => im.animation.IsPlaying("FadeIn"), 1.1f);
		Hasta(() => Texto(im) == "I", 2.5f);
		Assert.False(im.panelInfo.animation.isPlaying);
		Assert.False(Globals.playerControlable);
		Hasta(() => Texto(im) == "If you want to come with us, you  \nmust first pick up the proper  \nequipment. ", 6);
		Hasta(() => im.panelInfo.animation.IsPlaying("panelInfoOFF"), 2);
		Assert.True(Globals.playerControlable);
	}

	[Fact]
	public void SonidosRadioAbreElCanalYUnaVozUnSegundoDespues()
	{
		InfoMisiones im = Info();
		Host.Step(0.02f);
		im.SendMessage("SonidosRadio");
		Assert.True(GameObject.Find("AbreCanalRadio").audio.isPlaying);
		// No voice plays at 0.96 s, and one plays at 1 s after the channel sound.
		Host.Run(0.96f);
		Assert.DoesNotContain(GameObject.Find("HablaRadio").GetComponentsInChildren<AudioSource>(), s => s.isPlaying);
		Host.Run(0.04f);
		Assert.Single(GameObject.Find("HablaRadio").GetComponentsInChildren<AudioSource>(), s => s.isPlaying);
	}

	[Fact]
	public void UnaFraseSinEspacioFinalConservaSuUltimaPalabra()
	{
		Globals.idioma = "ESP";
		// Phrase 84 in ESP ends without a trailing space and must still keep its last word.
		Assert.Equal("¡Intenta escapar!", Info().seleccionaFrase(84));
	}
}
