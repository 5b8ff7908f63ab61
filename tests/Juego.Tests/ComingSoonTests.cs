/*
 * Drives the ending sequence that the degrade message starts and checks, at points along about 14
 * seconds of play, the fade, the end sound, the static plane attached in front of the camera, the
 * scare sound and the switch to the menu-transition scene.
 */
using UnityEngine;
using Xunit;

public class ComingSoonTests : Escena
{
	[Fact]
	public void DegradePasaALaTransicionAlMenuA14s()
	{
		Camera camara = CamaraPrincipal();
		camara.transform.position = new Vector3(3, 1, 2);
		Clips(camara.gameObject, 1, "interferencias");
		Clips(Objeto("PlanoNegro"), 1, "FadeOut");
		Clips(Objeto("ComingSoonTXT"), 1, "FadeOut", "FadeIn");
		Objeto("SonidoFin", typeof(AudioSource)).audio.clip = Host.Clip("fin", 20);
		GameObject susto = Objeto("SustoFinal", typeof(AudioSource));
		susto.audio.clip = Host.Clip("susto", 20);
		Clips(susto, 1, "VolumenOFF");
		GameObject plano = Objeto("PlanoInterferencias", typeof(MeshRenderer), typeof(AudioSource), typeof(interferencias));
		plano.renderer.enabled = false;
		plano.GetComponent<interferencias>().enabled = false;
		plano.GetComponent<interferencias>().imgs = new Texture2D[] { Host.Texture("0"), Host.Texture("1"), Host.Texture("2"), Host.Texture("3"), Host.Texture("4"), Host.Texture("5") };
		GameObject fin = Objeto("ComingSoon", typeof(ComingSoon));
		Host.Scene("EscenaTransicionAMenu", () => { });
		Host.Step(0.02f);

		fin.SendMessage("degrade");          // as the animation event does
		Assert.True(GameObject.Find("PlanoNegro").animation.IsPlaying("FadeOut"));
		Host.Run(1.02f);
		Assert.True(GameObject.Find("SonidoFin").audio.isPlaying);
		Host.Run(3);
		Assert.Same(camara.transform, plano.transform.parent);
		Assert.Equal(new Vector3(0, 0, 0.01105545f), plano.transform.localPosition);
		Assert.True(plano.GetComponent<interferencias>().enabled);
		Host.Run(2);
		Assert.True(susto.audio.isPlaying);
		Host.Run(7);
		Assert.True(susto.animation.IsPlaying("VolumenOFF"));
		// About 13 seconds after degrade no level has been loaded yet; the next second brings the
		// load, checked both through Application and through Globals.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal("EscenaTransicionAMenu", Application.loadedLevelName);
		Assert.Equal("EscenaTransicionAMenu", Globals.escenaCargada);
		SinExcepciones();
	}
}
