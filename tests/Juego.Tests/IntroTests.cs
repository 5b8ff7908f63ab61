using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IntroTests : Escena
{
	Intro intro;
	TextMesh texto;

	// The intro scene: the player with its controller, camera and weapon, the joysticks, the phrase panel.
	void Montar()
	{
		texto = Info().textoInfo.GetComponent<TextMesh>();
		Clips(Objeto("PlanoNegro"), 1, "FadeOut");
		GameObject mandos = Objeto("Dual Joysticks");
		Objeto("LeftJoystick", mandos.transform, typeof(GUITexture));
		Objeto("RightJoystick", mandos.transform, typeof(GUITexture));
		GameObject jugador = Objeto("Player", Objeto("First Person Controls").transform, typeof(CharacterController), typeof(MouseLook));
		Camera camara = CamaraPrincipal(jugador.transform);
		camara.transform.localPosition = new Vector3(0, 0.78f, 0);
		Clips(Objeto("Pistola", Objeto("Arma", camara.transform).transform), 0.3f, "idle", "correr", "ataque", "bajar", "subir", "disparo");
		intro = jugador.AddComponent<Intro>();
		intro.moveTouchPad = Objeto("MoveTouchPad", mandos.transform, typeof(Joystick)).GetComponent<Joystick>();
		intro.factor = 350;
		intro.oscilacion = 0.07f;
		intro.shot = Host.Clip("disparo", 0.5f);
		intro.numBalas = 10;
		intro.fogueo = Host.Prefab(Objeto("Fogueo"));
		intro.sangre = Host.Prefab(Objeto("Sangre"));
	}

	// A touch that begins in the bottom-right corner and ends on the next frame.
	static void PulsarFuego()
	{
		Host.Touches(new Touch(0, new Vector2(1000, 50), TouchPhase.Began));
		Host.Step(0.02f);
		Host.Touches(new Touch(0, new Vector2(1000, 50), TouchPhase.Ended));
		Host.Step(0.02f);
		Host.Touches();
	}

	// Each phrase begins typing 0.8 s after its timer, or later when the one before is still shown.
	[Fact]
	public void FrasesDe10A16ConSusTiempos()
	{
		Montar();
		List<string> frases = new List<string>();
		List<float> inicios = new List<float>();
		for (int f = 0; f < 2300; f++)
		{
			string antes = texto.text;
			Host.Step(0.02f);
			if (texto.text.Length == 1 && antes.Length != 1) inicios.Add(Time.time);
			if (texto.text.Length < antes.Length || f == 2299) frases.Add(f == 2299 ? texto.text : antes);
		}
		string[] comienzos = { "La llamada", "Algo pasa", "Puede que", "¿Cómo decías", "Y entonces", "Bueno, ya", "No te preocupes" };
		float[] temporizadores = { 4, 10, 15, 20, 25, 30, 35 };
		Assert.Equal(7, frases.Count);
		Assert.Equal(4.82f, inicios[0], 2);
		for (int i = 0; i < 7; i++)
		{
			Assert.StartsWith(comienzos[i], frases[i]);
			Assert.InRange(inicios[i], temporizadores[i] + 0.81f, temporizadores[i] + 8);
		}
		SinExcepciones();
	}

	// The move stick (W on desktop) walks the player forward.
	[Fact]
	public void ElJoystickMueveAlJugador()
	{
		Montar();
		Host.Run(0.1f);
		Host.Keys(KeyCode.W);
		Host.Run(0.5f);
		Assert.InRange(intro.transform.position.z, 0.4f, 0.6f);  // forwardSpeed 4 by inAirMultiplier 0.25
	}

	// A fire press with the pistol or the shotgun shoots as FirstPersonControl does: the shot clip, one
	// bullet less, the muzzle flash, and a ray from the camera that hits the enemy in front with PlayerHitEnemy.
	[Theory]
	[InlineData("Pistola1")]
	[InlineData("Escopeta")]
	public void DisparoDaAlEnemigo(string arma)
	{
		Montar();
		Globals.armaEquipada = arma;
		GameObject enemigo = Objeto("Zombie", typeof(BoxCollider));
		enemigo.tag = "Enemigo";
		enemigo.transform.position = new Vector3(0, 1, 6);
		Host.Run(0.1f);
		PulsarFuego();
		Assert.Equal(9, intro.numBalas);
		Assert.True(intro.armaActual.animation.IsPlaying("disparo"));
		Assert.True(GameObject.Find("One shot audio"));
		Assert.True(Registrado("SendMessage PlayerHitEnemy has no receiver"));
		Assert.Equal(5.49f, GameObject.Find("Sangre(Clone)").transform.position.z, 3);
	}

	// With auto-aim on, the shot goes to the enemy that the sweep found, past the wall behind it.
	[Fact]
	public void ElAutoApunteNoLoBorraLaParedDeDetras()
	{
		Montar();
		Globals.armaEquipada = "Pistola1";
		Globals.autoApunte = 1;
		intro.rangoAutoAIM = 1;
		GameObject enemigo = Objeto("Zombie", typeof(BoxCollider));
		enemigo.tag = "Enemigo";
		enemigo.transform.position = new Vector3(0.8f, 0, 6);
		Objeto("Pared", typeof(BoxCollider)).transform.position = new Vector3(0, 0.78f, 9);
		Host.Run(0.1f);
		PulsarFuego();
		Assert.True(Registrado("SendMessage PlayerHitEnemy has no receiver"));
	}

	// The last bullet swaps the pistol for the default weapon, which becomes the intro's own weapon,
	// and firing is allowed again.
	[Fact]
	public void SinBalasCambiaAlArmaPorDefecto()
	{
		Montar();
		Globals.armaEquipada = "Pistola1";
		intro.numBalas = 2;
		intro.armaPorDefecto = "Manos";
		Host.Asset("Manos", Host.Prefab(Clips(Objeto("Manos"), 0.5f, "idle", "correr", "ataque", "bajar", "subir").gameObject));
		Host.Run(0.1f);
		PulsarFuego();
		Host.Run(0.5f);
		PulsarFuego();
		Assert.True(Globals.cambiandoArma);
		Host.Run(1.5f);
		Assert.False(Globals.cambiandoArma);
		Assert.Equal("Manos", Globals.armaEquipada);
		Assert.Equal("Manos(Clone)", intro.armaActual.name);
		Assert.Equal(0.6f, intro.armaActual.animation["idle"].speed);
		SinExcepciones();
	}

	// At an open door a fire press fades out and loads the transition scene, keeping the player,
	// and the transition then goes on to the door's scene.
	[Fact]
	public void PulsarEnUnaPuertaIniciaLaTransicion()
	{
		Montar();
		Host.Scene("EscenaTransicion", () => Objeto("Transicion", typeof(TransicionEscenas)));
		Host.Scene("Mision2-Piso1", () => { });
		Host.Run(0.1f);
		Globals.puerta = "Mision2-Piso1";
		PulsarFuego();
		Assert.False(Globals.playerControlable);
		Assert.True(GameObject.Find("PlanoNegro").animation.IsPlaying("FadeOut"));
		Host.Run(1.96f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Step(0.02f);
		Assert.Equal("EscenaTransicion", Application.loadedLevelName);
		Assert.Equal(Vector3.zero, intro.transform.localPosition);
		Host.Step(0.02f);
		Assert.Equal("Mision2-Piso1", Application.loadedLevelName);
		Assert.True(intro);
		SinExcepciones();
	}
}
