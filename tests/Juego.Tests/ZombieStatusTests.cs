/*
 * Checks ZombieStatus: damage from hits, death bookkeeping in FinMision and Globals, resurrection,
 * zombies that cannot die, the GORDA's scripted death, waking a sleeping GeoZombie,
 * PlayerKillEnemy and the slow motion on a kill. Escenario gives the zombie id 2, so its death
 * shows up in fin.zombiesMuertos[2]. Kills use Globals.damageToEnemy set to 5000.
 */
using UnityEngine;
using Xunit;

public class ZombieStatusTests : Escena
{
	/// <summary>
	/// The FinMision that Escenario creates, where deaths and events are recorded.
	/// </summary>
	FinMision fin;

	ZombieStatus Escenario(string nombre = "Zombie")
	{
		SonidosZombi();
		Jugador(new Vector3(0, 0, 40));
		fin = Fin();
		ZombieStatus z = Zombi(nombre).GetComponent<ZombieStatus>();
		z.id = 2;
		return z;
	}

	[Fact]
	public void UnGolpeQuitaElDanyoYAlLlegarACeroSeRegistraLaMuerte()
	{
		ZombieStatus z = Escenario();
		Host.Step(0.02f);
		float inicial = z.health;
		Golpe(z);
		// A hit with the default damage takes 100 health.
		Assert.Equal(inicial - 100, z.health);
		Globals.damageToEnemy = 5000;
		Golpe(z);
		Assert.True(fin.zombiesMuertos[2]);
		Assert.True(Registrado("TOTAL KILLED ZOMBIES: 1"));
		Assert.False(z.GetComponent<SteeringAgentComponent>().enabled);
		Assert.True(z.animation.IsPlaying("die"));
		// A hit on a dead zombie does not count a second kill.
		Golpe(z);
		Assert.Equal(1, Globals.numZombies);
	}

	[Fact]
	public void ConUnaResurreccionSeLevantaConSuSaludInicialYEntretantoNoLeAfectanLosGolpes()
	{
		ZombieStatus z = Escenario();
		z.numResurrecciones = 1;
		Host.Step(0.02f);
		float inicial = z.health;
		Globals.damageToEnemy = 5000;
		// With one resurrection left, the first fatal hit counts no kill.
		Golpe(z);
		Assert.Equal(0, Globals.numZombies);
		// It gets up with its starting health within 10 s; hits while it stands up do no damage.
		Hasta(() => z.health == inicial, 10);
		Assert.True(z.animation.IsPlaying("levantarse"));
		Golpe(z);
		Assert.Equal(inicial, z.health);
		// After 2.1 s it runs again, and the next fatal hit is recorded.
		Host.Run(2.1f);
		Assert.True(z.animation.IsPlaying("correr"));
		Assert.NotEqual(Vector3.zero, z.rigidbody.velocity);
		Golpe(z);
		Assert.True(fin.zombiesMuertos[2]);
	}

	[Fact]
	public void MedeirosNoMuerePorGolpes()
	{
		SonidosZombi();
		Jugador(new Vector3(0, 0, 40));
		Fin();
		ZombieStatus m = Medeiros().GetComponent<ZombieStatus>();
		Host.Step(0.02f);
		Globals.damageToEnemy = 5000;
		Golpe(m);
		// Medeiros counts no kill and plays no death animation.
		Assert.Equal(0, Globals.numZombies);
		Assert.False(m.animation.IsPlaying("die"));
	}

	[Fact]
	public void LaMuerteDeLaGordaMuestraLasFrases25Y26LaLlaveYAbreElRellano()
	{
		ZombieStatus z = Escenario("GORDA");
		InfoMisiones info = Objeto("Info", typeof(InfoMisiones)).GetComponent<InfoMisiones>();
		Clips(info.gameObject, 0.5f, "FadeIn");
		info.panelInfo = Objeto("PanelInfo");
		Clips(info.panelInfo, 0.5f, "panelInfoON", "panelInfoOFF");
		info.textoInfo = Objeto("TextoInfo", typeof(TextMesh), typeof(MeshRenderer));
		Objeto("SonidoTextos", typeof(AudioSource));
		GameObject llave = Objeto("Llave", typeof(BoxCollider));
		llave.collider.enabled = false;
		GameObject figura = Objeto("Figura", llave.transform);
		figura.active = false;
		DestinoPuerta rellano = Objeto("Rellano", Objeto("Puertas").transform, typeof(DestinoPuerta)).GetComponent<DestinoPuerta>();
		Host.Step(0.02f);
		Globals.damageToEnemy = 5000;
		Golpe(z);
		// The GORDA's death activates the key's figure, enables its collider, marks encontrados[0]
		// and opens the Rellano door.
		Assert.True(figura.active && llave.collider.enabled);
		Assert.True(fin.encontrados[0] && rellano.puertaAbierta);
		TextMesh texto = info.textoInfo.GetComponent<TextMesh>();
		// Sentences 25 and then 26 are shown within the waits.
		Hasta(() => texto.text == info.seleccionaFrase(25), 5);
		Hasta(() => texto.text == info.seleccionaFrase(26), 10);
	}

	[Fact]
	public void ElGeoZombieDormidoDespiertaConSuPrimerGolpeYRegistraElEvento28()
	{
		ZombieStatus z = Escenario("GeoZombie");
		GameObject grupo = Objeto("Geos");
		z.transform.parent = grupo.transform;
		// Id 1 is the slot this event marks in fin.eventosLanzados.
		Objeto("Evento28", grupo.transform, typeof(GestorEventos)).GetComponent<GestorEventos>().id = 1;
		// The zombie sleeps with both its status and animation components disabled.
		z.enabled = false;
		z.GetComponent<ZombieAnimaciones>().enabled = false;
		Host.Step(0.02f);
		Golpe(z);
		Host.Step(0.02f);
		Assert.True(z.enabled && z.GetComponent<ZombieAnimaciones>().enabled);
		Assert.True(fin.eventosLanzados[1]);
		// The group is destroyed but the zombie survives, so it is no longer a child of the group.
		Assert.False(grupo);
		Assert.True(z.gameObject);
	}

	[Fact]
	public void PlayerKillEnemyRegistraLaMuerteYLoQuita()
	{
		ZombieStatus z = Escenario();
		Host.Step(0.02f);
		// The kill is counted at once, and the zombie is gone by the next step.
		z.SendMessage("PlayerKillEnemy");
		Assert.True(fin.zombiesMuertos[2]);
		Assert.Equal(1, Globals.numZombies);
		Host.Step(0.02f);
		Assert.False(z.gameObject);
	}

	[Fact]
	public void ElTiempoBalaPoneLaEscalaA025YLaDevuelve()
	{
		Host.Seed(3); // a seed whose draw at the kill is above 0.85
		ZombieStatus z = Escenario();
		Host.Step(0.02f);
		Globals.damageToEnemy = 5000;
		Golpe(z);
		// A kill here sets the time scale to 0.25, and it returns to 1 after between 1.3 and 1.5
		// s.
		Assert.Equal(0.25f, Time.timeScale);
		Host.Run(1.3f);
		Assert.Equal(0.25f, Time.timeScale);
		Host.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
	}
}
