// The engine's part, and no more: builds the game's first scene in code, as the scene file would,
// then steps frames until the game loads "00-Idiomas", printing the game's log as it goes.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.Echo = true;
		Host.Scene("Logotipos", () =>
		{
			GameObject camara = new GameObject("Main Camera");
			camara.tag = "MainCamera";
			camara.AddComponent<Camera>();
			GameObject planoLogos = new GameObject("PlanoLogos");
			planoLogos.AddComponent<MeshRenderer>();
			GameObject planoNegro = new GameObject("PlanoNegro");
			Animation fundido = planoNegro.AddComponent<Animation>();
			fundido.AddClip("FadeIn", 1);
			fundido.AddClip("FadeOut", 1);
			Logotipos logos = new GameObject("Logotipos").AddComponent<Logotipos>();
			logos.planoLogos = planoLogos;
			logos.planoNegro = planoNegro;
			logos.logoObvevik = Host.Texture("logoObvevik");
			logos.logoZalsania = Host.Texture("logoZalsania");
		});
		Host.Load("Logotipos");
		Renderer logos = GameObject.Find("PlanoLogos").renderer;
		Texture mostrada = null;
		while (Application.loadedLevelName != "00-Idiomas" && Time.time < 60)
		{
			Host.Step(0.1f);
			if (logos && logos.material.mainTexture != mostrada)
			{
				mostrada = logos.material.mainTexture;
				Console.WriteLine(string.Format("{0,5:F1} s  logo: {1}", Time.time, mostrada.name));
			}
		}
		Console.WriteLine(string.Format("{0,5:F1} s  loaded: {1} (Globals.escenaCargada = {2})", Time.time, Application.loadedLevelName, Globals.escenaCargada));
	}
}
