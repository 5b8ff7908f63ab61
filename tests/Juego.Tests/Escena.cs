// Test helper: a fresh world for each test and small builders for the objects a scene file would hold.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
	protected Escena()
	{
		Host.Reset();
		// The game's static state starts again as a new run would (a type initializer runs only once,
		// so the values it gave are kept from the first test and put back).
		foreach (var (f, v) in inicial) f.SetValue(null, v);
		Host.DataPath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "juego-tests-" + Guid.NewGuid().ToString("N")));
		System.IO.Directory.CreateDirectory(Application.persistentDataPath);
	}

	static readonly List<(FieldInfo, object)> inicial = typeof(Globals).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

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

	protected static bool Registrado(string linea) { return Host.Log.Exists(l => l.Contains(linea)); }
}
