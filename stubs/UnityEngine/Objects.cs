// Stand-in for the game engine (not the engine itself): objects, game objects, components and messages.
// It keeps the scene's state in memory; World runs the scripts' life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string nombre = "";
		internal bool destruido;
		public virtual string name { get { return nombre; } set { nombre = value; } }

		static bool Vivo(Object o) { return !ReferenceEquals(o, null) && !o.destruido; }
		public static implicit operator bool(Object o) { return Vivo(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool va = Vivo(a), vb = Vivo(b);
			if (!va || !vb) return va == vb;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0); }
		public static void Destroy(Object o, float t)
		{
			if (!Vivo(o)) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			World.DestruirEn(o, t);
		}
		public static void DestroyImmediate(Object o)
		{
			if (!Vivo(o)) return;
			if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			World.DestruirYa(o);
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (go != null) go.transform.root.gameObject.conservar = true;
		}
		public static Object Instantiate(Object original) { return World.Instanciar(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return World.Instanciar(original, position, rotation); }
		public static Object[] FindObjectsOfType(Type t)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in World.Vivos())
			{
				if (!go.active) continue;
				if (t.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.componentes) if (t.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> componentes = new List<Component>();
		internal bool activo = true;
		internal bool esPrefab;
		internal bool conservar;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) { this.name = name; AddComponent(typeof(Transform)); World.Registrar(this); }
		internal GameObject(string name, bool sinRegistrar) { this.name = name; AddComponent(typeof(Transform)); }

		public Transform transform { get { return (Transform)componentes[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool active
		{
			get { return activo; }
			set
			{
				if (activo == value) return;
				activo = value;
				World.CambioActivo(this);
			}
		}
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in transform.Arbol()) t.gameObject.active = value;
		}
		public bool CompareTag(string t) { return tag == t; }

		public Component GetComponent(Type t)
		{
			foreach (Component c in componentes) if (t.IsInstanceOfType(c) && !c.destruido) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string tipo)
		{
			foreach (Component c in componentes)
				if (!c.destruido && (c.GetType().Name == tipo || c.GetType().FullName == tipo)) return c;
			return null;
		}
		public Component[] GetComponents(Type t)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in componentes) if (t.IsInstanceOfType(c) && !c.destruido) r.Add(c);
			return r.ToArray();
		}
		public Component GetComponentInChildren(Type t)
		{
			foreach (Transform x in transform.Arbol())
			{
				if (!x.gameObject.activo) continue;
				Component c = x.gameObject.GetComponent(t);
				if (c != null) return c;
			}
			return null;
		}
		public Component[] GetComponentsInChildren(Type t)
		{
			List<Component> r = new List<Component>();
			foreach (Transform x in transform.Arbol())
				if (x.gameObject.activo) r.AddRange(x.gameObject.GetComponents(t));
			return r.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			Component[] c = GetComponentsInChildren(typeof(T));
			T[] r = new T[c.Length];
			for (int i = 0; i < c.Length; i++) r[i] = (T)c[i];
			return r;
		}
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.gameObject = this;
			componentes.Add(c);
			World.Agregado(this, c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string tipo)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == tipo && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			return null;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SendMessage(string metodo) { SendMessage(metodo, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string metodo, object valor) { SendMessage(metodo, valor, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string metodo, SendMessageOptions op) { SendMessage(metodo, null, op, false); }
		public void SendMessage(string metodo, object valor, SendMessageOptions op) { SendMessage(metodo, valor, op, true); }
		internal bool SendMessage(string metodo, object valor, SendMessageOptions op, bool conValor)
		{
			bool recibido = false;
			foreach (Component c in componentes.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destruido || !activo) continue;
				if (Mensajes.Llamar(mb, metodo, valor, conValor)) recibido = true;
			}
			if (!recibido && op == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + metodo + " has no receiver!");
			return recibido;
		}
		public void SendMessageUpwards(string metodo, object valor, SendMessageOptions op)
		{
			bool recibido = false;
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.SendMessage(metodo, valor, SendMessageOptions.DontRequireReceiver, true)) recibido = true;
			if (!recibido && op == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + metodo + " has no receiver!");
		}
		public void SendMessageUpwards(string metodo) { SendMessageUpwards(metodo, null, SendMessageOptions.RequireReceiver); }

		/// <summary>
		/// Only whole names are compared here, unlike Unity, where a name containing '/' is
		/// followed as a path down the hierarchy.
		/// </summary>
		public static GameObject Find(string nombre)
		{
			foreach (GameObject go in World.Vivos()) if (go.activo && go.name == nombre) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// A tag with no matching object gives null here, and below an empty array, with no check
		/// that the tag is defined, unlike Unity, which throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in World.Vivos()) if (go.activo && go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in World.Vivos()) if (go.activo && go.tag == tag) r.Add(go);
			return r.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Animation animation { get { return go.animation; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUIText guiText { get { return go.guiText; } }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string t) { return go.GetComponent(t); }
		public Component GetComponentInChildren(Type t) { return go.GetComponentInChildren(t); }
		public void SendMessage(string m) { go.SendMessage(m); }
		public void SendMessage(string m, object v) { go.SendMessage(m, v); }
		public void SendMessage(string m, SendMessageOptions op) { go.SendMessage(m, op); }
		public void SendMessage(string m, object v, SendMessageOptions op) { go.SendMessage(m, v, op); }
		public void SendMessageUpwards(string m) { go.SendMessageUpwards(m); }
	}

	public class Behaviour : Component
	{
		internal bool habilitado = true;
		public bool enabled
		{
			get { return habilitado; }
			set
			{
				if (habilitado == value) return;
				habilitado = value;
				World.CambioHabilitado(this);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour duenyo;
		internal Stack<IEnumerator> pila = new Stack<IEnumerator>();
		internal object espera;
		internal float hasta;
		internal int frame;
		internal bool terminada;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado, habilitadoAviso;
		internal List<Coroutine> corrutinas = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator rutina) { return World.IniciarCorrutina(this, rutina); }
		public Coroutine StartCoroutine_Auto(IEnumerator rutina) { return StartCoroutine(rutina); }
		public Coroutine StartCoroutine(string metodo) { return StartCoroutine(metodo, null); }
		public Coroutine StartCoroutine(string metodo, object valor)
		{
			object r = Mensajes.Invocar(this, metodo, valor, valor != null);
			IEnumerator e = r as IEnumerator;
			if (e == null) { Debug.LogError("Coroutine '" + metodo + "' couldn't be started!"); return null; }
			return World.IniciarCorrutina(this, e);
		}
		public void Invoke(string metodo, float tiempo) { World.Invocar(this, metodo, tiempo); }
		public static void print(object mensaje) { Debug.Log(mensaje); }
	}

	// Finds a script's methods by name, at any access level, and calls them as the engine's messages do.
	internal static class Mensajes
	{
		const BindingFlags Todos = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();

		internal static MethodInfo[] Metodos(Type t, string nombre)
		{
			string clave = t.FullName + "::" + nombre;
			MethodInfo[] r;
			if (cache.TryGetValue(clave, out r)) return r;
			List<MethodInfo> lista = new List<MethodInfo>();
			for (Type x = t; x != null && x != typeof(MonoBehaviour); x = x.BaseType)
				foreach (MethodInfo m in x.GetMethods(Todos | BindingFlags.DeclaredOnly))
					if (m.Name == nombre && m.GetParameters().Length <= 1 && !lista.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition() && o.GetParameters().Length == m.GetParameters().Length))
						lista.Add(m);
			r = lista.ToArray();
			cache[clave] = r;
			return r;
		}

		static object Convertir(object valor, Type destino, out bool ok)
		{
			ok = true;
			if (valor == null) { ok = !destino.IsValueType; return null; }
			if (destino.IsInstanceOfType(valor)) return valor;
			if (valor is IConvertible && (destino.IsPrimitive || destino == typeof(string)) && !(valor is string && destino != typeof(string)))
			{
				try { return Convert.ChangeType(valor, destino); } catch { }
			}
			ok = false;
			return null;
		}

		// Calls the method; with a value it prefers the overload that takes one, else the one without.
		internal static object Invocar(MonoBehaviour mb, string nombre, object valor, bool conValor)
		{
			bool llamado;
			return Invocar(mb, nombre, valor, conValor, out llamado);
		}

		internal static object Invocar(MonoBehaviour mb, string nombre, object valor, bool conValor, out bool llamado)
		{
			llamado = false;
			MethodInfo[] ms = Metodos(mb.GetType(), nombre);
			MethodInfo elegido = null;
			object[] args = null;
			if (conValor)
				foreach (MethodInfo m in ms)
				{
					if (m.GetParameters().Length != 1) continue;
					bool ok;
					object v = Convertir(valor, m.GetParameters()[0].ParameterType, out ok);
					if (ok) { elegido = m; args = new object[] { v }; break; }
				}
			if (elegido == null)
				foreach (MethodInfo m in ms)
					if (m.GetParameters().Length == 0) { elegido = m; args = new object[0]; break; }
			if (elegido == null) return null;
			llamado = true;
			try { return elegido.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		// A message: the method runs; an IEnumerator result is started as a coroutine.
		internal static bool Llamar(MonoBehaviour mb, string nombre, object valor, bool conValor)
		{
			bool llamado;
			object r = Invocar(mb, nombre, valor, conValor, out llamado);
			if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			return llamado;
		}
	}
}
