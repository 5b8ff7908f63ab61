/*
 * Checks that an interferencias component on a hidden plane starts its audio and the main camera's
 * clip by the first step. Then, over four simulated seconds, it shows its six textures in order
 * five times, the first two cycles back to back, and is hidden between the later cycles and at the
 * end.
 */
using System.Text;
using UnityEngine;
using Xunit;

public class interferenciasTests : Escena
{
	[Fact]
	public void ParpadeaSobreSeisTexturasYSeApaga()
	{
		Clips(CamaraPrincipal().gameObject, 1, "interferencias");
		GameObject plano = Objeto("PlanoInterferencias", typeof(MeshRenderer), typeof(AudioSource));
		plano.renderer.enabled = false;
		plano.audio.clip = Host.Clip("ruido", 10);
		interferencias interf = plano.AddComponent<interferencias>();
		interf.imgs = new Texture2D[6];
		for (int i = 0; i < 6; i++) interf.imgs[i] = Host.Texture(i.ToString());

		Host.Step(0.01f);
		Assert.True(plano.audio.isPlaying);
		Assert.True(Camera.main.animation.IsPlaying("interferencias"));
		// What the plane shows, each change: a texture's name, or "-" while the renderer is off.
		StringBuilder visto = new StringBuilder("-");
		// 400 steps of 0.01 s cover four seconds.
		for (int f = 0; f < 400; f++)
		{
			Host.Step(0.01f);
			string ahora = plano.renderer.enabled ? plano.renderer.material.mainTexture.name : "-";
			// Every texture name is one character, so checking only the last recorded character is
			// enough to spot a change.
			if (visto[visto.Length - 1].ToString() != ahora) visto.Append(ahora);
		}
		Assert.Equal("-012345012345-012345-012345-012345-", visto.ToString());
		SinExcepciones();
	}
}
