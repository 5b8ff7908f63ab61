// Test helper: a fresh world for each test and small builders for the objects a scene file would hold.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
	protected Escena()
	{
		Host.Reset();
		// The game's static state starts again as a new run would.
		foreach (Type t in typeof(Globals).Assembly.GetTypes())
			if (t.TypeInitializer != null && !t.IsGenericTypeDefinition) t.TypeInitializer.Invoke(null, null);
		Host.DataPath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "juego-tests-" + Guid.NewGuid().ToString("N")));
		System.IO.Directory.CreateDirectory(Application.persistentDataPath);
	}

	public void Dispose()
	{
		try { System.IO.Directory.Delete(Application.persistentDataPath, true); } catch (System.IO.IOException) { }
	}

	// A GameObject with those components, under a parent when given.
	protected static GameObject Objeto(string nombre, Transform padre = null, params Type[] componentes)
	{
		GameObject go = new GameObject(nombre);
		if (padre != null) go.transform.parent = padre;
		foreach (Type t in componentes) go.AddComponent(t);
		return go;
	}

	protected static GameObject Objeto(string nombre, params Type[] componentes) { return Objeto(nombre, null, componentes); }

	protected static Animation Clips(GameObject go, float duracion, params string[] nombres)
	{
		Animation a = go.animation ?? go.AddComponent<Animation>();
		foreach (string n in nombres) a.AddClip(n, duracion);
		return a;
	}

	protected static Camera CamaraPrincipal(Transform padre = null)
	{
		GameObject c = Objeto("Main Camera", padre, typeof(Camera));
		c.tag = "MainCamera";
		return c.camera;
	}

	// A mouse click on the screen point where the main camera sees that position.
	protected static void Clic(Vector3 posicion)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(posicion);
		Host.Mouse(p, 0);
		Host.Step(0.02f);
		Host.Mouse(p);
		Host.Step(0.02f);
	}

	// The phrase panel InfoMisiones types into: "Info" with its panel, text, black plane and typing sound.
	protected static TextMesh Info()
	{
		InfoMisiones info = Objeto("Info", typeof(InfoMisiones)).GetComponent<InfoMisiones>();
		Clips(info.gameObject, 0.7f, "FadeIn");
		info.panelInfo = Objeto("PanelInfo");
		Clips(info.panelInfo, 0.5f, "panelInfoON", "panelInfoOFF");
		info.textoInfo = Objeto("TextoInfo", typeof(MeshRenderer), typeof(TextMesh));
		info.planoNegro = Objeto("PlanoNegroInfo");
		Clips(info.planoNegro, 1, "FadeIn", "FadeOut");
		Objeto("SonidoTextos", typeof(AudioSource)).audio.clip = Host.Clip("teclas", 60);
		return info.textoInfo.GetComponent<TextMesh>();
	}

	// No script threw (the engine logs it and goes on) and the engine logged no error.
	protected static void SinExcepciones() { Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

	protected static bool Registrado(string linea) { return Host.Log.Exists(l => l.Contains(linea)); }
}
