// Test helper: a fresh world for each test and small builders for the objects a scene file would hold.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Escena : IDisposable
{
	protected Escena()
	{
		Host.Reset();
		Host.Seed(0); // the same random draws on every run
		// The game's static state starts again as a new run would.
		// Every field back to its default, then the type's initializer again (through an emitted call:
		// the runtime does not run a type initializer twice when it is invoked by reflection).
		foreach (Type t in typeof(Globals).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer == null) continue;
			DynamicMethod d = new DynamicMethod("Inicia", null, Type.EmptyTypes, typeof(Escena).Module, true);
			d.GetILGenerator().Emit(OpCodes.Call, t.TypeInitializer);
			d.GetILGenerator().Emit(OpCodes.Ret);
			d.Invoke(null, null);
		}
		Host.DataPath(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "juego-tests-" + Guid.NewGuid().ToString("N")));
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
		im.planoNegro = Objeto("PlanoNegroInfo");
		Clips(im.planoNegro, 1, "FadeIn", "FadeOut");
		Objeto("SonidoTextos", typeof(AudioSource)).audio.clip = Host.Clip("teclas", 0.2f);
		GameObject.Find("SonidoTextos").audio.loop = true;
		Objeto("AbreCanalRadio", typeof(AudioSource)).audio.clip = Host.Clip("canal", 1);
		GameObject voces = Objeto("HablaRadio");
		for (int i = 0; i < 4; i++) Objeto("" + i, voces.transform, typeof(AudioSource)).audio.clip = Host.Clip("voz" + i, 2);
		return im;
	}

	// No script threw (the engine logs it and goes on) and the engine logged no error.
	protected static void SinExcepciones() { Assert.DoesNotContain(Host.Log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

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

	// Steps frames, in real time too, until the condition holds (for downloads and file reads); false after 10 s.
	protected static bool Hasta(Func<bool> condicion)
	{
		for (System.Diagnostics.Stopwatch reloj = System.Diagnostics.Stopwatch.StartNew(); !condicion(); Thread.Sleep(2))
		{
			if (reloj.ElapsedMilliseconds > 10000) return false;
			Host.Step(0.02f);
		}
		return true;
	}

	// A small HTTP server on this machine; while it lives, http_proxy points the game's fixed addresses at it,
	// so it hears "GET http://host/path" (kept in Pedidos). It answers with the bytes Cuerpo gives for the
	// address, or 404 for null; with Pausa set it sends half of a body, then waits for a release to send the rest.
	protected sealed class Servidor : IDisposable
	{
		readonly TcpListener escucha = new TcpListener(IPAddress.Loopback, 0);
		readonly string proxyAntes = Environment.GetEnvironmentVariable("http_proxy");
		readonly Func<string, byte[]> cuerpo;
		public readonly List<string> Pedidos = new List<string>();
		public SemaphoreSlim Pausa;

		public Servidor(Func<string, byte[]> cuerpo)
		{
			this.cuerpo = cuerpo;
			escucha.Start();
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)escucha.LocalEndpoint).Port);
			Task.Run(async () =>
			{
				while (true)
				{
					TcpClient c;
					try { c = await escucha.AcceptTcpClientAsync(); } catch (Exception) { return; }
					_ = Task.Run(() => Responder(c));
				}
			});
		}

		void Responder(TcpClient c)
		{
			using (c)
			using (NetworkStream s = c.GetStream())
			{
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				string url = r.ReadLine().Split(' ')[1];
				while (!string.IsNullOrEmpty(r.ReadLine())) { }
				lock (Pedidos) Pedidos.Add(url);
				byte[] b = cuerpo(url);
				byte[] cabecera = Encoding.ASCII.GetBytes((b == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK")
					+ "\r\nContent-Length: " + (b == null ? 0 : b.Length) + "\r\nConnection: close\r\n\r\n");
				s.Write(cabecera, 0, cabecera.Length);
				if (b == null) return;
				int mitad = Pausa != null ? b.Length / 2 : b.Length;
				s.Write(b, 0, mitad);
				s.Flush();
				if (Pausa != null) Pausa.Wait(10000);
				s.Write(b, mitad, b.Length - mitad);
			}
		}

		public void Dispose()
		{
			escucha.Stop();
			Environment.SetEnvironmentVariable("http_proxy", proxyAntes);
		}
	}

	// ---- The enemies' scenes
	// A shot in that zone, as the player's weapon sends it (a literal 0 would pick SendMessageOptions).
	protected static void Golpe(Component enemigo, int zona = 1) { enemigo.SendMessage("PlayerHitEnemy", zona); }

	// The common zombie model's clips.
	protected static readonly string[] Modelo = { "idle", "correr", "attack", "die", "levantarse", "GolpeEnCabeza", "GolpeEnTorso" };

	// The sound objects the zombies pick from (numbered children); the blood puddle in Resources.
	protected static void SonidosZombi()
	{
		foreach (string s in new[] { "IdleZombie5", "AtaquesZombie5", "GolpesZombie3", "MuertesZombie5", "ZombieRun0" })
		{
			string nombre = s.Substring(0, s.Length - 1);
			GameObject g = Objeto(nombre, typeof(AudioSource));
			g.audio.clip = Host.Clip(nombre, 1);
			for (int i = 0; i < s[s.Length - 1] - '0'; i++) Objeto(i.ToString(), g.transform, typeof(AudioSource)).audio.clip = Host.Clip(nombre + i, 1);
		}
		GameObject charco = Objeto("CharcoSangre");
		Clips(charco, 1, "sangreSuelo", "desapareceSangre");
		Host.Asset("CharcoSangre", Host.Prefab(charco));
	}

	// A zombie as its prefab holds it (clips of 1 s); its visceras a prefab of eight pieces.
	protected static GameObject Zombi(string nombre, params string[] clips)
	{
		GameObject z = Objeto(nombre, typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(ZombieStatus), typeof(ZombieAnimaciones), typeof(SteeringAgentComponent), typeof(Interaction_Chase));
		z.tag = "Enemigo";
		z.GetComponent<ZombieAnimaciones>().zombieAnimComp = Clips(z, 1, clips.Length > 0 ? clips : Modelo);
		z.GetComponent<ZombieAnimaciones>().visceras = Host.Prefab(Visceras());
		return z;
	}

	protected static GameObject Visceras()
	{
		GameObject v = Objeto("Visceras", typeof(Visceras));
		v.GetComponent<Visceras>().cuerpos = new Rigidbody[8];
		for (int i = 0; i < 8; i++) v.GetComponent<Visceras>().cuerpos[i] = Objeto("Trozo" + i, v.transform, typeof(Rigidbody)).rigidbody;
		return v;
	}

	// Medeiros with his clips, patrol and behaviour, the chase off.
	protected static GameObject Medeiros()
	{
		GameObject m = Zombi("Medeiros", "idle", "andar", "correr", "attack", "recibeGolpe", "observar", "despierta", "arrancaAndar");
		ComportamientoMedeiros c = m.AddComponent<ComportamientoMedeiros>();
		c.zombieAnimComp = m.animation;
		c.steeringComp = m.GetComponent<SteeringAgentComponent>();
		c.intChaseComp = m.GetComponent<Interaction_Chase>();
		c.intPatrolComp = m.AddComponent<Interaction_Patrol>();
		c.intChaseComp.enabled = false;
		return m;
	}

	// "Player" with MouseLook (FinMision and GORDA reach it) and Golpes.
	protected static Golpes Jugador(Vector3 pos)
	{
		GameObject p = Objeto("Player", typeof(MouseLook), typeof(Golpes));
		p.transform.position = pos;
		return p.GetComponent<Golpes>();
	}

	// "FIN" with FinMision (records for 40 zombies, 2 events, 1 object) and the joysticks its Start shows.
	protected static FinMision Fin()
	{
		FinMision f = Objeto("FIN", typeof(FinMision)).GetComponent<FinMision>();
		f.numZombies = 40;
		f.numEventos = 2;
		f.numObjetos = 1;
		f.finalesMisionesIdiomas = new GameObject[6];
		Objeto("LeftJoystick", typeof(GUITexture));
		Objeto("RightJoystick", typeof(GUITexture));
		return f;
	}
}

// On the player in place of its Status: keeps the damage of each EnemyHitPlayer.
public class Golpes : MonoBehaviour
{
	public List<float> danyos = new List<float>();
	void EnemyHitPlayer(float danyo) { danyos.Add(danyo); }
}

// Stands for a scene object whose own script a test leaves out (a spawn point, FIN): records the
// messages it gets.
public class Receptor : MonoBehaviour
{
	public List<string> recibidos = new List<string>();
	void GeneraZombies(int n) { recibidos.Add("GeneraZombies " + n); }
	void StageClear() { recibidos.Add("StageClear"); }
}
