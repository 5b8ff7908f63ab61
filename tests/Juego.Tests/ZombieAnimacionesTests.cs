/*
 * Checks ZombieAnimaciones: chasing, attacking, reacting to hits, dying, and standing idle once
 * the game ends. Escenario sets up the zombie sounds, a Golpes player at a chosen distance along
 * z, FIN, and then the zombie with the given animation clips. Golpes records each damage value it
 * receives in danyos, so the tests can see when an attack lands. Several tests run the clock to
 * just before and just after a delay to pin its length.
 */
using UnityEngine;
using Xunit;

public class ZombieAnimacionesTests : Escena
{
	/// <summary>
	/// The sprinter model's clips: when these are present, the zombie runs with "sprint".
	/// </summary>
	static readonly string[] Corredor = { "idle", "sprint", "sprint2", "walk", "attack", "headbutt", "die", "levantarse", "GolpeEnCabeza", "GolpeEnTorso" };
	/// <summary>
	/// The small model's clips: when these are present, the zombie runs with "corre".
	/// </summary>
	static readonly string[] Peque = { "idle", "arranca", "corre", "para", "attack", "recibeGolpe", "die" };

	/// <summary>
	/// The player built by Escenario, which records the damage it receives.
	/// </summary>
	Golpes jugador;

	GameObject Escenario(string nombre = "Zombie", float distancia = 40, params string[] clips)
	{
		SonidosZombi();
		jugador = Jugador(new Vector3(0, 0, distancia));
		Fin();
		return Zombi(nombre, clips);
	}

	[Fact]
	public void CorreHastaSuObjetivoAtacaYMedioSegundoDespuesLeDanya()
	{
		GameObject z = Escenario("Zombie", 10);
		z.GetComponent<ZombieAnimaciones>().damage = 7;
		Host.Step(0.02f);
		// A default zombie runs with "correr" and a looping ZombieRun sound.
		Assert.True(z.animation.IsPlaying("correr"));
		Assert.True(z.audio.clip.name == "ZombieRun" && z.audio.isPlaying && z.audio.loop);
		// Its speed on the default platform is 8.5.
		Assert.Equal(8.5f, z.rigidbody.velocity.magnitude, 3);
		Hasta(() => Registrado("ATAQUE"), 3);
		Assert.True(Vector3.Distance(z.transform.position, jugador.transform.position) < 2.5f);
		Assert.True(z.animation.IsPlaying("attack"));
		// The hit lands between 0.46 and 0.52 s after the attack starts.
		Host.Run(0.46f);
		Assert.Empty(jugador.danyos);
		Host.Run(0.06f);
		Assert.Equal(new[] { 7f }, jugador.danyos);
	}

	[Theory]
	[InlineData("sprint", "Zombie", RuntimePlatform.WindowsPlayer, 11f, 1.15f)]
	[InlineData("sprint", "Zombie", RuntimePlatform.Android, 18.5f, 1.15f)]
	[InlineData("correr", "Zombie", RuntimePlatform.OSXPlayer, 9f, 0.58f)]
	[InlineData("correr", "Zombie", RuntimePlatform.IPhonePlayer, 20.5f, 0.58f)]
	[InlineData("corre", "ZombieMedeirosPeque(Clone)", RuntimePlatform.WindowsPlayer, 14.2f, 0.9f)]
	[InlineData("corre", "ZombieMedeirosPeque(Clone)", RuntimePlatform.Android, 23.5f, 0.9f)]
	public void CadaModeloCorreASuVelocidadSegunLaPlataforma(string modelo, string nombre, RuntimePlatform plataforma, float velocidad, float ritmo)
	{
		// Both the top speed and the animation rate depend on the model and the platform; for
		// example, the sprinter reaches 11 on Windows and 18.5 on Android, each with a rate of
		// 1.15.
		Host.Platform(plataforma);
		Globals.desfaseZombie = 0.5f;
		// Picks the clip set whose run clip matches the model under test.
		GameObject z = Escenario(nombre, 40, modelo == "sprint" ? Corredor : modelo == "corre" ? Peque : Modelo);
		Host.Step(0.02f);
		Assert.Equal(velocidad, z.GetComponent<SteeringAgentComponent>().m_maxSpeed, 3);
		Assert.Equal(velocidad, z.rigidbody.velocity.magnitude, 3);
		Assert.Equal(ritmo, z.animation[modelo].speed, 3);
	}

	[Fact]
	public void LaGordaLanzaSuPropioAtaqueDe11()
	{
		GameObject z = Escenario("GORDA", 10);
		Objeto("Grito", typeof(AudioSource)).audio.clip = Host.Clip("grito", 5);
		Objeto("Ataque", typeof(AudioSource)).audio.clip = Host.Clip("ataque", 5);
		MouseLook mirada = jugador.GetComponent<MouseLook>();
		Hasta(() => z.animation.IsPlaying("attack"), 3);
		// This zombie's attack freezes mouse look and plays the Ataque sound.
		Assert.False(mirada.enabled);
		Assert.True(GameObject.Find("Ataque").audio.isPlaying);
		Host.Run(1.46f);
		Assert.Empty(jugador.danyos);
		Host.Run(0.06f);
		// Its damage of 11 lands between 1.46 and 1.52 s after the attack starts, then mouse look
		// returns and the sound stops.
		Assert.Equal(new[] { 11f }, jugador.danyos);
		Assert.True(mirada.enabled);
		Assert.False(GameObject.Find("Ataque").audio.isPlaying);
	}

	[Theory]
	[InlineData(0, "GolpeEnCabeza")]
	[InlineData(1, "GolpeEnTorso")]
	[InlineData(2, "GolpeEnTorso")]
	public void UnGolpeReproduceLaAnimacionDeSuZonaYLuegoVuelveACorrer(int zona, string clip)
	{
		GameObject z = Escenario();
		Host.Step(0.02f);
		// Zone 0 plays the head hit; zones 1 and 2 play the torso hit.
		Golpe(z.transform, zona);
		Assert.True(z.animation.IsPlaying(clip));
		Assert.StartsWith("GolpesZombie", z.audio.clip.name);
		// After 2.1 s it runs again and hitPlaying is false.
		Host.Run(2.1f);
		Assert.True(z.animation.IsPlaying("correr"));
		Assert.False(z.GetComponent<ZombieAnimaciones>().hitPlaying);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void AlMorirCaeYConSangreDejaViscerasYElCharco(int sangre)
	{
		Globals.sangreActivada = sangre;
		GameObject z = Escenario();
		Host.Step(0.02f);
		// 5000 damage is enough to kill the zombie in one hit.
		Globals.damageToEnemy = 5000;
		Golpe(z.transform);
		Assert.True(z.animation.IsPlaying("die"));
		Assert.StartsWith("MuertesZombie", z.audio.clip.name);
		// The dying zombie's collider becomes a trigger.
		Assert.True(z.collider.isTrigger);
		// Viscera and the blood pool appear only when blood is enabled.
		Assert.Equal(sangre == 1, GameObject.Find("Visceras(Clone)") != null);
		Host.Run(0.2f);
		GameObject charco = GameObject.Find("CharcoSangre(Clone)");
		Assert.Equal(sangre == 1, charco != null);
		if (charco == null) return;
		Assert.True(charco.animation.IsPlaying("sangreSuelo"));
		Host.Run(1);
		// The pool starts to fade after about a second and is gone within 14 s more.
		Assert.True(charco.animation.IsPlaying("desapareceSangre"));
		Host.Run(14);
		Assert.False(charco);
	}

	[Fact]
	public void ConLaPartidaTerminadaSeQuedaQuietoUnaVez()
	{
		GameObject z = Escenario();
		Host.Step(0.02f);
		// With the game over, the zombie switches to idle and plays an idle sound.
		Globals.finPartida = true;
		Host.Step(0.02f);
		Assert.True(z.animation.IsPlaying("idle"));
		Assert.True(z.audio.clip.name.StartsWith("IdleZombie") && z.audio.isPlaying);
		z.audio.Stop();
		// The idle sound is not started again once stopped, so the switch happens only once.
		Host.Step(0.02f);
		Assert.False(z.audio.isPlaying);
	}
}
