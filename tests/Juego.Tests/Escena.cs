// Test helper: a fresh world for each test and small builders for the objects a scene file would hold.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
	// The game's static fields as they start, read before any test changes them.
	static readonly List<KeyValuePair<FieldInfo, object>> estadoInicial = EstadoInicial();

	static List<KeyValuePair<FieldInfo, object>> EstadoInicial()
	{
		List<KeyValuePair<FieldInfo, object>> r = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Type t in typeof(Globals).Assembly.GetTypes())
			if (!t.IsGenericTypeDefinition)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) r.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		return r;
	}

	protected Escena()
	{
		Host.Reset();
		// The game's static state starts again as a new run would (a type initializer can't be run twice).
		foreach (KeyValuePair<FieldInfo, object> f in estadoInicial) f.Key.SetValue(null, f.Value);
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

	// The "Info" panel that types the mission phrases (InfoMisiones), with the typing sound and the radio.
	protected static InfoMisiones Info()
	{
		GameObject info = Objeto("Info", typeof(InfoMisiones));
		Clips(info, 0.7f, "FadeIn");
		InfoMisiones im = info.GetComponent<InfoMisiones>();
		im.panelInfo = Objeto("PanelInfo");
		Clips(im.panelInfo, 0.5f, "panelInfoON", "panelInfoOFF");
		im.textoInfo = Objeto("TextoInfo", typeof(MeshRenderer), typeof(TextMesh));
		Objeto("SonidoTextos", typeof(AudioSource)).audio.clip = Host.Clip("teclas", 0.2f);
		GameObject.Find("SonidoTextos").audio.loop = true;
		Objeto("AbreCanalRadio", typeof(AudioSource)).audio.clip = Host.Clip("canal", 1);
		GameObject voces = Objeto("HablaRadio");
		for (int i = 0; i < 4; i++) Objeto("" + i, voces.transform, typeof(AudioSource)).audio.clip = Host.Clip("voz" + i, 2);
		return im;
	}

	protected static string Texto(InfoMisiones im) { return im.textoInfo.GetComponent<TextMesh>().text; }

	// FIN and what its FinMision looks up: black plane, end panel per language (a prefab), camera,
	// player, joysticks, HUD and the Info panel. Fields can be set before the first frame.
	protected static FinMision Fin(string tipoMision)
	{
		Info();
		CamaraPrincipal();
		Objeto("Player", typeof(MouseLook));
		GameObject duales = Objeto("Dual Joysticks");
		Objeto("LeftJoystick", duales.transform, typeof(GUITexture)).guiTexture.enabled = false;
		Objeto("RightJoystick", duales.transform, typeof(GUITexture)).guiTexture.enabled = false;
		Objeto("HUD");
		GameObject fin = Objeto("FIN", typeof(BoxCollider), typeof(FinMision));
		fin.transform.position = new Vector3(50, 0, 0);
		fin.collider.isTrigger = true;
		FinMision fm = fin.GetComponent<FinMision>();
		fm.tipoMision = tipoMision;
		fm.planoNegro = Objeto("PlanoNegro", typeof(MeshRenderer));
		Clips(fm.planoNegro, 1, "FadeIn", "FadeOut");
		GameObject panel = Objeto("FinalMision", typeof(AudioSource));
		panel.audio.clip = Host.Clip("fin", 2);
		foreach (string n in new[] { "Cleared", "Failed" }) Clips(Objeto(n, panel.transform), 1, "clearedFailedIN");
		Clips(Objeto("FondoTexto", panel.transform), 1, "clearedFailed2IN");
		Objeto("Texto", panel.transform, typeof(TextMesh));
		string[] botones = { "NextLevel", "Restart", "ToMainMenu" }, entradas = { "nextIN", "restartIN", "exitIN" };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Objeto(botones[i], panel.transform, typeof(BoxCollider));
			b.collider.enabled = false;
			b.transform.localPosition = new Vector3(0.005f * (i - 1), 0, 0);
			b.transform.localScale = Vector3.one * 0.002f;
			Clips(b, 0.5f, entradas[i], "BrilloTextosMenu");
		}
		Host.Prefab(panel);
		fm.finalesMisionesIdiomas = new GameObject[] { panel, panel, panel, panel, panel, panel };
		return fm;
	}

	// Steps frames until the condition holds (failing after max seconds); answers the time it took.
	protected static float Hasta(Func<bool> condicion, float max)
	{
		float t = 0;
		for (; !condicion(); t += 0.02f)
		{
			Assert.True(t < max, "not within " + max + " s");
			Host.Step(0.02f);
		}
		return t;
	}

	protected static bool Registrado(string linea) { return Host.Log.Exists(l => l.Contains(linea)); }
}

// Stands for a scene object whose own script a test leaves out (a spawn point, FIN): records the
// messages it gets.
public class Receptor : MonoBehaviour
{
	public List<string> recibidos = new List<string>();
	void GeneraZombies(int n) { recibidos.Add("GeneraZombies " + n); }
	void StageClear() { recibidos.Add("StageClear"); }
}
