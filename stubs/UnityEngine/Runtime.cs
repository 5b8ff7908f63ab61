// Stand-in for the game engine (not the engine itself): time, input, screen, application, log, saved
// settings and resources, plus the host side (Host) that the example and the tests use to build scenes
// in code, as the engine's scene files would, and to step frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, realtimeSinceStartup;
		public static float timeScale = 1;
		public static int frameCount;
		internal static void Avanzar(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += dt;
			frameCount++;
		}
		internal static void Reiniciar()
		{
			deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool lockCursor;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public Touch(int fingerId, Vector2 position, TouchPhase phase) : this() { this.fingerId = fingerId; this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> teclas = new HashSet<KeyCode>(), teclasAntes = new HashSet<KeyCode>(), teclasProximas = new HashSet<KeyCode>();
		internal static HashSet<int> botones = new HashSet<int>(), botonesAntes = new HashSet<int>(), botonesProximos = new HashSet<int>();
		internal static Vector3 raton, ratonAntes, ratonProximo;
		internal static Touch[] toques = new Touch[0], toquesProximos = new Touch[0];

		internal static void NuevoFrame()
		{
			teclasAntes = teclas; teclas = new HashSet<KeyCode>(teclasProximas);
			botonesAntes = botones; botones = new HashSet<int>(botonesProximos);
			ratonAntes = raton; raton = ratonProximo;
			toques = toquesProximos;
		}
		internal static void Reiniciar()
		{
			teclas.Clear(); teclasAntes.Clear(); teclasProximas.Clear();
			botones.Clear(); botonesAntes.Clear(); botonesProximos.Clear();
			raton = ratonAntes = ratonProximo = Vector3.zero;
			toques = toquesProximos = new Touch[0];
		}

		static KeyCode Codigo(string nombre)
		{
			string n = nombre.Replace(" ", "");
			return (KeyCode)Enum.Parse(typeof(KeyCode), n, true);
		}
		public static bool GetKey(KeyCode k) { return teclas.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return teclas.Contains(k) && !teclasAntes.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return !teclas.Contains(k) && teclasAntes.Contains(k); }
		public static bool GetKeyDown(string k) { return GetKeyDown(Codigo(k)); }
		public static bool GetMouseButtonDown(int b) { return botones.Contains(b) && !botonesAntes.Contains(b); }
		public static bool GetMouseButtonUp(int b) { return !botones.Contains(b) && botonesAntes.Contains(b); }
		public static Vector3 mousePosition { get { return raton; } }
		public static Touch[] touches { get { return (Touch[])toques.Clone(); } }
		public static int touchCount { get { return toques.Length; } }
		// The mouse axes follow the default input settings: a tenth of the pointer's move in pixels this frame.
		public static float GetAxis(string eje)
		{
			if (eje == "Mouse X") return (raton.x - ratonAntes.x) * 0.1f;
			if (eje == "Mouse Y") return (raton.y - ratonAntes.y) * 0.1f;
			return 0;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = "";
		public static int loadedLevel;
		// The engine guarantees that this folder exists.
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "juego-datos")).FullName;
		public static void LoadLevel(string nombre) { World.nivelPendiente = nombre; }
		public static void LoadLevel(int indice)
		{
			World.nivelPendiente = indice < World.ordenEscenas.Count ? World.ordenEscenas[indice] : indice.ToString();
		}
	}

	public static class Debug
	{
		internal static List<string> log = new List<string>();
		internal static bool eco;
		static void Escribir(string linea)
		{
			log.Add(linea);
			if (eco) Console.WriteLine(linea);
		}
		public static void Log(object m) { Escribir(m == null ? "Null" : m.ToString()); }
		public static void LogWarning(object m) { Escribir("Warning: " + m); }
		public static void LogError(object m) { Escribir("Error: " + m); }
		public static void LogException(Exception e) { Escribir("Exception: " + e); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawIcon(Vector3 c, string nombre) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> datos = new Dictionary<string, object>();
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int def) { object v; return datos.TryGetValue(k, out v) && v is int ? (int)v : def; }
		public static void SetInt(string k, int v) { datos[k] = v; }
		public static bool HasKey(string k) { return datos.ContainsKey(k); }
	}

	public static class Resources
	{
		public static Object Load(string ruta) { Object o; return World.recursos.TryGetValue(ruta, out o) ? o : null; }
		public static void UnloadUnusedAssets() { }
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		public static float fogDensity;
	}

	public static class LayerMask
	{
		static readonly string[] capas = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "HUD", "Puerta" };
		public static int NameToLayer(string nombre) { return Array.IndexOf(capas, nombre); }
	}

	// The host's side: what the engine does outside the scripts. Used by the example and the tests only.
	public static class Host
	{
		// Clears the world, time, input, saved settings, scenes, assets and the log.
		public static void Reset()
		{
			World.Reiniciar();
			Time.Reiniciar();
			Input.Reiniciar();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			PlayerPrefs.datos.Clear();
			Debug.log.Clear();
			Screen.width = 1024; Screen.height = 768; Screen.lockCursor = false;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Application.loadedLevelName = "";
			Application.loadedLevel = 0;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			RenderSettings.fogDensity = 0;
		}
		// A scene is built in code by its builder when it is loaded; the order gives the levels' numbers.
		public static void Scene(string nombre, Action constructor)
		{
			World.escenas[nombre] = constructor;
			if (!World.ordenEscenas.Contains(nombre)) World.ordenEscenas.Add(nombre);
		}
		// Builds a scene now, as the first one the player starts (no OnLevelWasLoaded for it).
		public static void Load(string nombre)
		{
			World.nivelPendiente = nombre;
			World.CargarNivel(false);
		}
		public static void Asset(string ruta, Object o) { World.recursos[ruta] = o; }
		// Marks a tree as an asset: in no scene, its scripts never run; Instantiate makes live copies.
		public static T Prefab<T>(T o) where T : Object
		{
			GameObject go = o as GameObject ?? ((Component)(Object)o).gameObject;
			foreach (Transform t in go.transform.Arbol()) { t.gameObject.esPrefab = true; World.objetos.Remove(t.gameObject); }
			return o;
		}
		public static void Platform(RuntimePlatform p) { Application.platform = p; }
		public static void ScreenSize(int w, int h) { Screen.width = w; Screen.height = h; }
		public static void DataPath(string ruta) { Application.persistentDataPath = Directory.CreateDirectory(ruta).FullName; }
		// Input for the next frame on: keys held, mouse position and buttons held, touches.
		public static void Keys(params KeyCode[] teclas) { Input.teclasProximas = new HashSet<KeyCode>(teclas); }
		public static void Mouse(Vector3 posicion, params int[] botones)
		{
			Input.ratonProximo = posicion;
			Input.botonesProximos = new HashSet<int>(botones);
		}
		public static void Touches(params Touch[] toques) { Input.toquesProximos = toques; }
		public static void Step(float dt) { World.Paso(dt); }
		public static void Run(float segundos) { Run(segundos, 0.02f); }
		public static void Run(float segundos, float dt)
		{
			int frames = (int)Math.Round(segundos / dt);
			for (int i = 0; i < frames; i++) World.Paso(dt);
		}
		public static List<string> Log { get { return Debug.log; } }
		// Prints each log line as it is written.
		public static bool Echo { set { Debug.eco = value; } }
		// Blank placeholders for missing art and sound.
		public static AudioClip Clip(string nombre, float duracion) { return new AudioClip { name = nombre, duracion = duracion }; }
		public static Texture2D Texture(string nombre) { return new Texture2D { name = nombre }; }
		public static void Seed(int semilla) { Random.seed = semilla; }
	}
}
