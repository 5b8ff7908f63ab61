// Stand-in for the game engine (not the engine itself): the one world of live objects and the frame loop
// that runs the scripts' life cycle (Awake, OnEnable, Start, FixedUpdate, Update, coroutines, Invoke,
// clocks, destroys, level loads).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds every live object of the run in one static list and drives each frame through Paso:
	/// pending Awake and OnEnable, Start until no new script starts, FixedUpdate, physics and
	/// triggers, Update, coroutines, Invoke calls, animation and audio clocks, then due destroys
	/// and a pending level load. The enFrame flag decides whether adding, activating or
	/// instantiating wakes scripts at once or leaves them to the next Paso. Coroutines keep a stack
	/// of nested enumerators and wait on a time, a frame, a WWW or another coroutine. Instantiate
	/// copies the object tree, then copies each component's fields with references inside the tree
	/// pointed at the copy.
	/// </summary>
	internal static class World
	{
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static bool enFrame;
		internal static Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		internal static List<string> ordenEscenas = new List<string>();
		internal static Dictionary<string, Object> recursos = new Dictionary<string, Object>();
		internal static string nivelPendiente;
		static List<KeyValuePair<Object, float>> destrucciones = new List<KeyValuePair<Object, float>>();
		static List<Coroutine> corrutinas = new List<Coroutine>();
		class Invocacion { public MonoBehaviour mb; public string metodo; public float hora; }
		static List<Invocacion> invocaciones = new List<Invocacion>();
		static List<Collider[]> contactos = new List<Collider[]>();

		internal static void Reiniciar()
		{
			foreach (GameObject go in objetos.ToArray()) go.destruido = true;
			objetos.Clear();
			destrucciones.Clear();
			corrutinas.Clear();
			invocaciones.Clear();
			contactos.Clear();
			escenas.Clear();
			ordenEscenas.Clear();
			recursos.Clear();
			nivelPendiente = null;
			enFrame = false;
		}

		internal static IEnumerable<GameObject> Vivos()
		{
			foreach (GameObject go in objetos.ToArray()) if (!go.destruido) yield return go;
		}

		internal static void Registrar(GameObject go) { objetos.Add(go); }

		static bool EnMundo(GameObject go) { return !go.esPrefab && !go.destruido && objetos.Contains(go); }

		internal static void Agregado(GameObject go, Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && enFrame && go.activo && EnMundo(go)) Despertar(mb);
		}

		static void Despertar(MonoBehaviour mb)
		{
			if (mb.despierto || mb.destruido) return;
			mb.despierto = true;
			Mensajes.Llamar(mb, "Awake", null, false);
			if (mb.habilitado && !mb.destruido && mb.gameObject.activo) { mb.habilitadoAviso = true; Mensajes.Llamar(mb, "OnEnable", null, false); }
		}

		// Awake and OnEnable for the scripts of active objects that have not had them yet.
		internal static void DespertarPendientes()
		{
			foreach (GameObject go in Vivos())
				if (go.activo && !go.esPrefab)
					foreach (Component c in go.componentes.ToArray())
						if (c is MonoBehaviour && !((MonoBehaviour)c).despierto) Despertar((MonoBehaviour)c);
		}

		internal static void CambioActivo(GameObject go)
		{
			if (!EnMundo(go)) return;
			foreach (Component c in go.componentes.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destruido) continue;
				if (go.activo)
				{
					if (!enFrame) continue;
					if (!mb.despierto) Despertar(mb);
					else if (mb.habilitado && !mb.habilitadoAviso) { mb.habilitadoAviso = true; Mensajes.Llamar(mb, "OnEnable", null, false); }
				}
				else
				{
					foreach (Coroutine co in mb.corrutinas) co.terminada = true;
					if (mb.habilitadoAviso) { mb.habilitadoAviso = false; Mensajes.Llamar(mb, "OnDisable", null, false); }
				}
			}
		}

		internal static void CambioHabilitado(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || mb.gameObject == null || !mb.despierto || !mb.gameObject.activo || !EnMundo(mb.gameObject)) return;
			if (mb.habilitado && !mb.habilitadoAviso) { mb.habilitadoAviso = true; Mensajes.Llamar(mb, "OnEnable", null, false); }
			else if (!mb.habilitado && mb.habilitadoAviso) { mb.habilitadoAviso = false; Mensajes.Llamar(mb, "OnDisable", null, false); }
		}

		// Scripts that run this frame: on active objects, enabled.
		static List<MonoBehaviour> Activos()
		{
			List<MonoBehaviour> r = new List<MonoBehaviour>();
			foreach (GameObject go in Vivos())
				if (go.activo)
					foreach (Component c in go.componentes)
						if (c is MonoBehaviour && !c.destruido && ((MonoBehaviour)c).habilitado && ((MonoBehaviour)c).despierto) r.Add((MonoBehaviour)c);
			return r;
		}

		static bool Corre(MonoBehaviour mb) { return !mb.destruido && mb.habilitado && mb.gameObject.activo && !mb.gameObject.destruido; }

		internal static void Paso(float dt)
		{
			Time.Avanzar(dt);
			Input.NuevoFrame();
			enFrame = true;
			try
			{
				DespertarPendientes();
				// A script that a Start enables or makes starts in this frame too, before any Update.
				for (bool otro = true; otro; )
				{
					otro = false;
					foreach (MonoBehaviour mb in Activos())
						if (!mb.iniciado && Corre(mb))
						{
							mb.iniciado = otro = true;
							Mensajes.Llamar(mb, "Start", null, false);
						}
				}
				// FixedUpdate runs once per frame here, with the frame's time step, whereas the
				// engine runs it on its own fixed time step, zero or more times per frame.
				foreach (MonoBehaviour mb in Activos())
					if (mb.iniciado && Corre(mb)) Mensajes.Llamar(mb, "FixedUpdate", null, false);
				Physics.Mover(Time.deltaTime);
				Physics.Disparadores(contactos);
				foreach (MonoBehaviour mb in Activos())
					if (mb.iniciado && Corre(mb)) Mensajes.Llamar(mb, "Update", null, false);
				Corrutinas();
				Invocaciones();
				foreach (GameObject go in Vivos())
					foreach (Component c in go.componentes.ToArray())
					{
						if (c is Animation) ((Animation)c).Reloj(Time.deltaTime);
						else if (c is AudioSource) ((AudioSource)c).Reloj(dt);
					}
				Destrucciones();
				// What OnLevelWasLoaded destroys goes at the end of the frame in which the level loaded.
				if (nivelPendiente != null) { CargarNivel(true); Destrucciones(); }
			}
			finally { enFrame = false; }
		}

		// ---- coroutines
		internal static Coroutine IniciarCorrutina(MonoBehaviour mb, IEnumerator rutina)
		{
			Coroutine c = new Coroutine();
			c.duenyo = mb;
			c.pila.Push(rutina);
			mb.corrutinas.Add(c);
			corrutinas.Add(c);
			Avanzar(c);
			return c;
		}

		static void Avanzar(Coroutine c)
		{
			while (!c.terminada)
			{
				if (c.pila.Count == 0) { Terminar(c); return; }
				IEnumerator e = c.pila.Peek();
				bool sigue;
				try { sigue = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); Terminar(c); return; }
				if (c.terminada) return;
				if (!sigue) { c.pila.Pop(); continue; }
				object y = e.Current;
				c.espera = null;
				c.frame = 0;
				c.hasta = 0;
				if (y is IEnumerator) { c.pila.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.hasta = Time.time + ((WaitForSeconds)y).segundos;
				else if (y is WWW || y is Coroutine) c.espera = y;
				else c.frame = Time.frameCount + 1;
				return;
			}
		}

		static void Terminar(Coroutine c)
		{
			c.terminada = true;
			c.duenyo.corrutinas.Remove(c);
			corrutinas.Remove(c);
		}

		static bool Lista(Coroutine c)
		{
			if (c.espera is WWW) return ((WWW)c.espera).isDone;
			if (c.espera is Coroutine) return ((Coroutine)c.espera).terminada;
			if (c.hasta > 0 || c.frame == 0) return Time.time >= c.hasta - 1e-4f;
			return Time.frameCount >= c.frame;
		}

		static void Corrutinas()
		{
			foreach (Coroutine c in corrutinas.ToArray())
			{
				if (c.duenyo.destruido || c.duenyo.gameObject.destruido || !c.duenyo.gameObject.activo) c.terminada = true;
				if (c.terminada) { Terminar(c); continue; }
				if (Lista(c)) Avanzar(c);
			}
		}

		// ---- Invoke
		internal static void Invocar(MonoBehaviour mb, string metodo, float t)
		{
			invocaciones.Add(new Invocacion { mb = mb, metodo = metodo, hora = Time.time + t });
		}
		static void Invocaciones()
		{
			foreach (Invocacion i in invocaciones.ToArray())
			{
				if (i.mb.destruido) { invocaciones.Remove(i); continue; }
				if (Time.time < i.hora - 1e-4f) continue;
				invocaciones.Remove(i);
				Mensajes.Llamar(i.mb, i.metodo, null, false);
			}
		}

		// ---- destroy
		internal static void DestruirEn(Object o, float t)
		{
			destrucciones.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		static void Destrucciones()
		{
			foreach (KeyValuePair<Object, float> d in destrucciones.ToArray())
				if (Time.time >= d.Value - 1e-4f)
				{
					destrucciones.Remove(d);
					DestruirYa(d.Key);
				}
		}

		internal static void DestruirYa(Object o)
		{
			if (o.destruido) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform.Arbol())
				{
					GameObject g = t.gameObject;
					foreach (Component c in g.componentes.ToArray()) QuitarComponente(c);
					g.destruido = true;
					objetos.Remove(g);
				}
				if (go.transform.padre != null) go.transform.padre.hijos.Remove(go.transform);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				QuitarComponente(comp);
				comp.gameObject.componentes.Remove(comp);
				return;
			}
			o.destruido = true;
		}

		static void QuitarComponente(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !mb.destruido)
			{
				foreach (Coroutine co in mb.corrutinas) co.terminada = true;
				if (mb.habilitadoAviso) { mb.habilitadoAviso = false; Mensajes.Llamar(mb, "OnDisable", null, false); }
			}
			c.destruido = true;
		}

		// ---- levels
		internal static void CargarNivel(bool avisar)
		{
			string nivel = nivelPendiente;
			nivelPendiente = null;
			foreach (GameObject go in Vivos())
				if (go.transform.padre == null && !go.conservar) DestruirYa(go);
			destrucciones.RemoveAll(d => d.Key.destruido);
			Application.loadedLevelName = nivel;
			Application.loadedLevel = Math.Max(0, ordenEscenas.IndexOf(nivel));
			Time.timeSinceLevelLoad = 0;
			Action constructor;
			bool antes = enFrame;
			enFrame = false;
			if (escenas.TryGetValue(nivel, out constructor)) constructor();
			enFrame = true;
			DespertarPendientes();
			if (avisar)
				foreach (GameObject go in Vivos())
					if (go.activo)
						foreach (Component c in go.componentes.ToArray())
							if (c is MonoBehaviour && !c.destruido) Mensajes.Llamar((MonoBehaviour)c, "OnLevelWasLoaded", Application.loadedLevel, true);
			enFrame = antes;
		}

		// ---- Instantiate: a deep copy of the tree, references inside it pointed at the copy
		internal static Object Instanciar(Object original, Vector3? pos, Quaternion? rot)
		{
			if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject fuente = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copia = CopiarArbol(fuente, null, mapa);
			foreach (KeyValuePair<Object, Object> par in mapa)
				if (par.Key is Component && !(par.Key is Transform)) Copiador.CopiarCampos((Component)par.Key, (Component)par.Value, mapa);
			copia.name = fuente.name + "(Clone)";
			if (pos.HasValue) copia.transform.position = pos.Value;
			else copia.transform.position = fuente.transform.position;
			copia.transform.rotation = rot.HasValue ? rot.Value : fuente.transform.rotation;
			foreach (Transform t in copia.transform.Arbol()) Registrar(t.gameObject);
			if (enFrame)
				foreach (Transform t in copia.transform.Arbol())
					if (t.gameObject.activo)
						foreach (Component c in t.gameObject.componentes.ToArray())
							if (c is MonoBehaviour) Despertar((MonoBehaviour)c);
			return original is GameObject ? (Object)copia : mapa[original];
		}

		static GameObject CopiarArbol(GameObject g, Transform padre, Dictionary<Object, Object> mapa)
		{
			GameObject n = new GameObject(g.name, true);
			n.tag = g.tag;
			n.layer = g.layer;
			n.activo = g.activo;
			mapa[g] = n;
			mapa[g.transform] = n.transform;
			Transform t = n.transform;
			if (padre != null) { t.padre = padre; padre.hijos.Add(t); }
			t.localPosition = g.transform.localPosition;
			t.localRotation = g.transform.localRotation;
			t.localScale = g.transform.localScale;
			foreach (Component c in g.componentes)
			{
				if (c is Transform || c.destruido) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.gameObject = n;
				n.componentes.Add(nc);
				mapa[c] = nc;
			}
			foreach (Transform h in g.transform.hijos) if (!h.destruido) CopiarArbol(h.gameObject, t, mapa);
			return n;
		}
	}

	// Copies a component's fields for Instantiate, pointing references inside the copied tree at the copy.
	internal static class Copiador
	{
		const System.Reflection.BindingFlags Campos = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;

		internal static void CopiarCampos(Component de, Component a, Dictionary<Object, Object> mapa)
		{
			for (Type t = de.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (System.Reflection.FieldInfo f in t.GetFields(Campos))
				{
					if (t == typeof(MonoBehaviour) || f.Name == "despierto" || f.Name == "iniciado") continue;
					f.SetValue(a, Valor(f.GetValue(de), mapa));
				}
			if (de is Animation) ((Animation)a).CopiarDe((Animation)de);
			// The copy's renderer gets a material of its own, as the engine makes one on first use.
			if (de is Renderer && ((Renderer)de).mat != null) ((Renderer)a).mat = (Material)Clonar(((Renderer)de).mat);
		}

		static object Clonar(object o)
		{
			return typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(o, null);
		}

		static object Valor(object v, Dictionary<Object, Object> mapa)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return mapa.TryGetValue(o, out m) ? m : o; }
			Array arr = v as Array;
			if (arr != null && !arr.GetType().GetElementType().IsValueType)
			{
				Array n = (Array)arr.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Valor(n.GetValue(i), mapa), i);
				return n;
			}
			if (arr != null) return arr.Clone();
			IList lista = v as IList;
			if (lista != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in lista) n.Add(Valor(x, mapa));
				return n;
			}
			// A serializable plain class is copied with its fields, as the engine copies what the scene holds.
			if (v != null && !(v is string) && v.GetType().IsClass && Attribute.IsDefined(v.GetType(), typeof(SerializableAttribute)) && !(v is IEnumerable))
			{
				object n = Clonar(v);
				foreach (System.Reflection.FieldInfo f in v.GetType().GetFields(Campos)) f.SetValue(n, Valor(f.GetValue(v), mapa));
				return n;
			}
			return v;
		}
	}
}
