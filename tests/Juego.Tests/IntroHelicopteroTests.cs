/*
 * Builds the helicopter intro scene by hand and runs IntroHelicoptero for about 33 s. It checks
 * the radio texts, the blood and puddle of the shot zombie, the fade to black and the hand-over of
 * control to the player.
 */
using UnityEngine;
using Xunit;

public class IntroHelicopteroTests : Escena
{
	[Fact]
	public void IntroDelHelicopteroHastaDarElControl()
	{
		TextMesh texto = Info().textoInfo.GetComponent<TextMesh>();
		Objeto("AbreCanalRadio", typeof(AudioSource)).audio.clip = Host.Clip("canal", 1);
		GameObject radio = Objeto("HablaRadio");
		for (int i = 0; i < 4; i++) Objeto(i.ToString(), radio.transform, typeof(AudioSource)).audio.clip = Host.Clip("voz", 3);
		GameObject zombie = Objeto("ZombieAzotea");
		zombie.transform.position = new Vector3(5, 10, 2);
		Clips(Objeto("zombie_animated", zombie.transform), 2, "idle", "die");
		GameObject negroIntro = Objeto("PlanoNegroIntro", typeof(MeshRenderer));
		negroIntro.renderer.enabled = false;
		Clips(negroIntro, 3, "FadeOut");
		Clips(Objeto("PlanoNegro"), 1, "FadeIn");
		GameObject helicoptero = Objeto("Helicoptero");
		Objeto("Soldier");
		GUITexture izq = Objeto("LeftJoystick", typeof(GUITexture)).guiTexture, der = Objeto("RightJoystick", typeof(GUITexture)).guiTexture;
		izq.enabled = der.enabled = false;
		GameObject controles = Objeto("First Person Controls");
		// Player and its controls start inactive; the intro is expected to activate them at the
		// end.
		Objeto("Player", controles.transform).active = controles.active = false;
		GameObject camara = Objeto("CamaraINTRO", typeof(Camera), typeof(AudioSource));
		camara.audio.clip = Host.Clip("disparo", 1);
		IntroHelicoptero intro = camara.AddComponent<IntroHelicoptero>();
		intro.player = controles;
		intro.sangre = Host.Prefab(Objeto("Sangre"));
		intro.charco = Host.Prefab(Objeto("Charco"));
		Clips(intro.charco, 5, "sangreSuelo");

		Host.Step(0.02f);
		Host.Run(4.5f);
		// At 4.52 s the first radio text is shown.
		Assert.StartsWith("Equipo aéreo", texto.text);
		Host.Run(1.8f);
		// The blood appears 1.6 above the zombie at (5, 10, 2), and the puddle at the zombie's own
		// position.
		Assert.Equal(new Vector3(5, 11.6f, 2), GameObject.Find("Sangre(Clone)").transform.position);
		GameObject charco = GameObject.Find("Charco(Clone)");
		Assert.Equal(zombie.transform.position, charco.transform.position);
		Assert.True(GameObject.Find("zombie_animated").animation.IsPlaying("die"));
		Assert.True(camara.audio.isPlaying);
		Host.Run(0.5f);
		Assert.True(charco.animation.IsPlaying("sangreSuelo"));
		Host.Run(8);
		Assert.StartsWith("Protéjalos", texto.text);
		// At 29.12 s the intro black plane is shown, fading out at speed 0.333.
		Host.Run(14.3f);
		Assert.True(negroIntro.renderer.enabled);
		Assert.Equal(0.333f, negroIntro.animation["FadeOut"].speed);
		Host.Run(3);
		// By 32.12 s the intro camera is off, the helicopter is at its final position, the soldier
		// is gone and Player is active.
		Assert.False(camara.camera.enabled);
		Assert.Equal(new Vector3(-22.5f, 5.17f, 10.7f), helicoptero.transform.position);
		Assert.Null(GameObject.Find("Soldier"));
		Assert.True(GameObject.Find("Player"));
		Host.Run(1);
		// A second later the black plane is removed, both joysticks are on and the
		// IntroHelicoptero component itself has been destroyed.
		Assert.Null(GameObject.Find("PlanoNegro"));
		Assert.True(izq.enabled);
		Assert.True(der.enabled);
		Assert.False(intro);
		SinExcepciones();
	}
}
