// Stand-in for the game engine (not the engine itself): animation and sound clocks, cameras, renderers,
// textures and the old GUI components. Nothing is drawn or heard: they keep state and time, so that the
// game's scripts read back what they set and wait as long as the clips last.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is not stored, so nothing here can add the required component when this one is
		/// added, as Unity does on AddComponent.
		/// </summary>
		public RequireComponent(Type t) { }
	}

	public class AnimationClip : Object
	{
		internal float duracion;
		public float length { get { return duracion; } }
		public AnimationClip(string nombre, float duracion) { name = nombre; this.duracion = duracion; }
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip.length; } }
		public static implicit operator bool(AnimationState s) { return s != null; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> estados = new List<AnimationState>();
		internal List<string> cola = new List<string>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		// Host side: gives the animation a clip of that name and length, as the model would bring it.
		public AnimationClip AddClip(string nombre, float duracion)
		{
			AnimationClip c = new AnimationClip(nombre, duracion);
			AddClip(c, nombre);
			return c;
		}
		public void AddClip(AnimationClip c, string nombre)
		{
			estados.RemoveAll(s => s.name == nombre);
			estados.Add(new AnimationState { name = nombre, clip = c });
			if (clip == null) clip = c;
		}
		internal void CopiarDe(Animation o)
		{
			estados = new List<AnimationState>();
			foreach (AnimationState s in o.estados)
				estados.Add(new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode, layer = s.layer });
			cola = new List<string>();
		}

		public AnimationState this[string nombre] { get { return estados.Find(s => s.name == nombre); } }
		public IEnumerator GetEnumerator() { return estados.ToArray().GetEnumerator(); }
		public AnimationClip GetClip(string nombre) { AnimationState s = this[nombre]; return s != null ? s.clip : null; }
		public bool isPlaying { get { return estados.Exists(s => s.enabled); } }
		public bool IsPlaying(string nombre) { AnimationState s = this[nombre]; return s != null && s.enabled; }

		AnimationState Estado(string nombre)
		{
			AnimationState s = this[nombre];
			if (s == null) Debug.LogError("The animation state " + nombre + " could not be played because it couldn't be found!");
			return s;
		}
		static void Arrancar(AnimationState s) { s.enabled = true; s.time = s.speed < 0 ? s.clip.length : 0; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string nombre)
		{
			AnimationState s = Estado(nombre);
			if (s == null) return false;
			foreach (AnimationState o in estados) if (o != s && o.layer == s.layer) o.enabled = false;
			cola.Clear();
			if (!s.enabled) Arrancar(s);
			return true;
		}
		/// <summary>
		/// Here a cross-fade switches at once, exactly like Play, and ignores the fade time, while
		/// Unity fades the weights over the given time; the Blend overloads below likewise ignore
		/// weight and time.
		/// </summary>
		public void CrossFade(string nombre) { Play(nombre); }
		public void CrossFade(string nombre, float t) { Play(nombre); }
		public void Blend(string nombre) { AnimationState s = Estado(nombre); if (s != null && !s.enabled) Arrancar(s); }
		public void Blend(string nombre, float peso) { Blend(nombre); }
		public void Blend(string nombre, float peso, float t) { Blend(nombre); }
		public AnimationState PlayQueued(string nombre) { AnimationState s = Estado(nombre); if (s != null) { if (isPlaying) cola.Add(nombre); else Arrancar(s); } return s; }
		public AnimationState CrossFadeQueued(string nombre) { return PlayQueued(nombre); }
		public void Stop() { foreach (AnimationState s in estados) { s.enabled = false; s.time = 0; } cola.Clear(); }
		/// <summary>
		/// The body is empty here; in Unity this call keeps the animations of that layer in step
		/// with each other.
		/// </summary>
		public void SyncLayer(int capa) { }

		internal void Reloj(float dt)
		{
			bool alguno = false;
			foreach (AnimationState s in estados)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				bool bucle = w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever;
				if (!bucle && (s.time >= s.clip.length || s.time < 0)) { s.enabled = false; s.time = 0; }
				if (s.enabled) alguno = true;
			}
			if (!alguno && cola.Count > 0)
			{
				AnimationState s = this[cola[0]];
				cola.RemoveAt(0);
				Arrancar(s);
			}
		}
	}

	public class AudioClip : Object
	{
		internal float duracion;
		public float length { get { return duracion; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1, time;
		internal bool sonando;
		internal List<float> disparos = new List<float>();
		public bool isPlaying { get { return sonando || disparos.Count > 0; } }
		public void Play()
		{
			time = 0;
			sonando = clip != null;
		}
		public void Stop() { sonando = false; time = 0; }
		public void Pause() { sonando = false; }
		public void PlayOneShot(AudioClip c) { if (c != null) disparos.Add(c.length); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 p)
		{
			if (c == null) return;
			GameObject go = new GameObject("One shot audio");
			go.transform.position = p;
			AudioSource a = go.AddComponent<AudioSource>();
			a.clip = c;
			a.Play();
			Object.Destroy(go, c.length);
		}
		internal void Reloj(float dt)
		{
			for (int i = disparos.Count - 1; i >= 0; i--) { disparos[i] -= dt; if (disparos[i] <= 0) disparos.RemoveAt(i); }
			if (!sonando) return;
			time += dt;
			if (time >= clip.length) { if (loop) time = 0; else { sonando = false; time = 0; } }
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { }
	}

	public class Renderer : Component
	{
		internal Material mat;
		bool habilitado = true;
		public bool enabled { get { return habilitado; } set { habilitado = value; } }
		public Material material { get { return mat ?? (mat = new Material()); } }
		/// <summary>
		/// Here visible just means enabled, while Unity answers whether any camera renders the
		/// object, so an enabled renderer off screen or behind the camera still counts as visible.
		/// </summary>
		public bool isVisible { get { return habilitado; } }
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		float? aspecto;
		public Color backgroundColor;
		public float aspect { get { return aspecto ?? (float)Screen.width / Screen.height; } set { aspecto = value; } }
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.Vivos())
					if (go.activo && go.tag == "MainCamera")
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float x = (2 * p.x / Screen.width - 1) * tan * aspect;
			float y = (2 * p.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float tan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Math.Abs(l.z) < 1e-6f) return new Vector3(0, 0, l.z);
			return new Vector3((l.x / (l.z * tan * aspect) + 1) * 0.5f * Screen.width, (l.y / (l.z * tan) + 1) * 0.5f * Screen.height, l.z);
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement { }

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AssetBundle : Object
	{
		public byte[] bytes;
	}
}
