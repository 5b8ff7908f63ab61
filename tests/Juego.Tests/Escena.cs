// Test helper: a fresh world for each test and small builders for the objects a scene file would hold.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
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

	protected static bool Registrado(string linea) { return Host.Log.Exists(l => l.Contains(linea)); }

	// Steps frames of 0.02 s until the condition holds, for at most that many seconds.
	protected static bool Hasta(Func<bool> condicion, float maximo)
	{
		for (float t = 0; t < maximo && !condicion(); t += 0.02f) Host.Step(0.02f);
		return condicion();
	}

	// ---- The enemies' scenes
	// A shot in that zone (0 head, 1-2 body), as the player's weapon sends it (a literal 0 would pick
	// the SendMessageOptions overload).
	protected static void Golpe(Component enemigo, int zona = 1) { enemigo.SendMessage("PlayerHitEnemy", zona); }

	// The common zombie model's clips.
	protected static readonly string[] Modelo = { "idle", "correr", "attack", "die", "levantarse", "GolpeEnCabeza", "GolpeEnTorso" };

	// The sound objects the zombies pick from (numbered children) and the blood puddle in Resources.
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

	// A zombie as its prefab holds it: tag, body, capsule, sound, status, animations (its model's
	// clips, 1 s each), steering and chase; its visceras a prefab of eight pieces.
	protected static GameObject Zombi(string nombre, Vector3 pos, params string[] clips)
	{
		GameObject z = Objeto(nombre, typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(ZombieStatus), typeof(ZombieAnimaciones), typeof(SteeringAgentComponent), typeof(Interaction_Chase));
		z.tag = "Enemigo";
		z.transform.position = pos;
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

	// Medeiros: his clips, patrol and behaviour, the chase off until he sees the player.
	protected static GameObject Medeiros(Vector3 pos)
	{
		GameObject m = Zombi("Medeiros", pos, "idle", "andar", "correr", "attack", "recibeGolpe", "observar", "despierta", "arrancaAndar");
		ComportamientoMedeiros c = m.AddComponent<ComportamientoMedeiros>();
		c.zombieAnimComp = m.animation;
		c.steeringComp = m.GetComponent<SteeringAgentComponent>();
		c.intChaseComp = m.GetComponent<Interaction_Chase>();
		c.intPatrolComp = m.AddComponent<Interaction_Patrol>();
		c.intChaseComp.enabled = false;
		return m;
	}

	// "Player" (with the MouseLook that FinMision and GORDA reach) and what it is sent by its enemies.
	protected static Golpes Jugador(Vector3 pos)
	{
		GameObject p = Objeto("Player", typeof(MouseLook), typeof(Golpes));
		p.transform.position = pos;
		return p.GetComponent<Golpes>();
	}

	// "FIN" with FinMision, its records sized by these counts, and the joysticks its Start shows.
	protected static FinMision Fin(int zombies, int eventos = 0, int objetos = 0)
	{
		FinMision f = Objeto("FIN", typeof(FinMision)).GetComponent<FinMision>();
		f.numZombies = zombies;
		f.numEventos = eventos;
		f.numObjetos = objetos;
		f.finalesMisionesIdiomas = new GameObject[6];
		Objeto("LeftJoystick", typeof(GUITexture));
		Objeto("RightJoystick", typeof(GUITexture));
		return f;
	}
}

// On the player in place of its Status: keeps the damage of each EnemyHitPlayer it receives.
public class Golpes : MonoBehaviour
{
	public List<float> danyos = new List<float>();
	void EnemyHitPlayer(float danyo) { danyos.Add(danyo); }
}
