/*
 * Places pickups of several tags in the player's way or away from it, and checks what
 * ObjetoInteractuable does with each. The cases are stored items, weapon copies, key stages, ammo
 * per weapon, rescues, finds, removal of what was already taken, and the scare detector.
 */
using UnityEngine;
using Xunit;

public class ObjetoInteractuableTests : EscenaJugador
{
	/// <summary>
	/// Its ActIndex holds the stage; tests read it back to see whether a pickup advanced it.
	/// </summary>
	Interruptor llave;

	// In the player's scene with the key ("MensajeMision") and the sounds' manager ("sonidos"), a pickup
	// in the player's way (at z 0.5) or out of it.
	ObjetoInteractuable Recogible(string nombre, string tag, int etapa = 1, float z = 0.5f)
	{
		Jugador();
		llave = Objeto("Llave", typeof(Interruptor)).GetComponent<Interruptor>();
		llave.tag = "MensajeMision";
		llave.ActIndex = etapa;
		AudioSourceManager s = Objeto("GestorSonidos", typeof(AudioSourceManager)).GetComponent<AudioSourceManager>();
		s.tag = "sonidos";
		s.SubidaVida = Host.Clip("SubidaVida", 1);
		GameObject o = Objeto(nombre, typeof(BoxCollider), typeof(ObjetoInteractuable));
		o.collider.isTrigger = true;
		o.tag = tag;
		// At z 0.5 the pickup lies in the player's way; the tests that want it untouched by the
		// player pass z 20.
		o.transform.position = new Vector3(0, 0, z);
		return o.GetComponent<ObjetoInteractuable>();
	}

	[Fact]
	public void UnObjetoSeGuardaHablaYSeQuita()
	{
		ObjetoInteractuable o = Recogible("ObjetoInteractuable", "Untagged");
		fin.tag = "MisionActiva";
		o.id = 1;
		o.numFrase = 2;
		// After 2.6 s the item is in slot 1 and gone, the key has moved from stage 1 to 2, and the
		// pickup sound plays.
		Host.Run(2.6f);
		Assert.True(fin.itemsRecogidos[1] && !o);
		Assert.Equal(2, llave.ActIndex);
		Assert.True(GameObject.Find("One shot audio").audio.isPlaying);
		Host.Run(3);
		Assert.StartsWith("Este casco puede ser útil", hud.transform.Find("panelInfo/TextoInfo").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void UnArmaHaceSusCopiasConNombre()
	{
		ObjetoInteractuable o = Recogible("Escopeta", "Arma");
		o.numObjeto = 1;
		o.gameObject.AddComponent<DestruyeAlEntrar>();
		fin.numEnemigosRestantes = 5;
		Host.Step(0.02f);
		Assert.Equal(4, fin.numEnemigosRestantes);
		GameObject[] copias = GameObject.FindGameObjectsWithTag("ArmaRecogida");
		// Two copies tagged ArmaRecogida, both named Arma plus the pickup's name.
		Assert.Equal(new[] { "ArmaEscopeta", "ArmaEscopeta" }, System.Array.ConvertAll(copias, c => c.name));
		Assert.Equal("ArmaEscopeta", Globals.nombreObjetoRecogido);
		Assert.True(fin.itemsRecogidos[0] && !o);
	}

	[Theory]
	[InlineData("EscopetaRecogida", 1, 2)]
	[InlineData("BazukaRecogida", 2, 3)]
	public void RecogerElArmaSubeLaLlave(string nombre, int antes, int despues)
	{
		ObjetoInteractuable o = Recogible(nombre, "ArmaRecogida", antes);
		Host.Run(0.04f);
		// EscopetaRecogida moves the key from 1 to 2, and BazukaRecogida from 2 to 3.
		Assert.Equal(despues, llave.ActIndex);
		Assert.False(o);
	}

	[Theory]
	[InlineData("ArmaPistola", 0)]
	[InlineData("ArmaEscopeta", 1)]
	[InlineData("ArmaBazuka", 2)]
	public void LaMunicionVaALaReservaDelArmaActual(string arma, int indice)
	{
		ObjetoInteractuable o = Recogible("Cajas", "Municion");
		o.numMunicion = 6;
		Objeto(arma);
		Globals.nombreObjetoRecogido = arma;
		int[] esperado = { 3, 2, 1 };
		// Reserves start at 3, 2, 1 and the six rounds go to the current weapon's slot; for
		// example, ArmaEscopeta gives 3, 8, 1.
		esperado[indice] += 6;
		Host.Step(0.02f);
		Assert.Equal(esperado, fin.reservaArmas);
		Assert.False(o);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(3, true)]
	public void UnRescateSoloCuentaEnLaEtapa3(int etapa, bool rescatado)
	{
		ObjetoInteractuable o = Recogible("Vecino", "Rescatable", etapa);
		o.damage = 2;
		Host.Step(0.02f);
		// In stage 2 nothing changes; in stage 3 the neighbour is counted and removed, and its
		// damage of 2 becomes the life counter's number.
		Assert.Equal(rescatado, fin.rescatados[0] && !o);
		Assert.Equal(rescatado ? 2 : 0, fin.vidasVbles[0].number);
	}

	// A find in mission 9 completes the stage when it was the last thing missing.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void UnHallazgoSeGuardaYCompletaLaMision(bool loDemasHecho)
	{
		ObjetoInteractuable o = Recogible("ObjetoAEncontrar", "Untagged");
		fin.misionActiva = 9;
		// Items 0 and 1 and rescue 0 are either all done or all not, so the find ends the game
		// only in the first case.
		fin.itemsRecogidos[0] = fin.itemsRecogidos[1] = fin.rescatados[0] = loDemasHecho;
		Host.Run(0.04f);
		Assert.True(fin.encontrados[0] && !o);
		Assert.Equal(loDemasHecho, Globals.finPartida);
	}

	[Theory]
	[InlineData("ObjetoInteractuable", "Untagged")]
	[InlineData("Vecino", "Rescatable")]
	[InlineData("ObjetoAEncontrar", "Untagged")]
	public void LoYaRecogidoSeQuitaAlEmpezar(string nombre, string tag)
	{
		// z 20 keeps the pickup away from the player, so its removal comes from the saved flags at
		// the start.
		ObjetoInteractuable o = Recogible(nombre, tag, 1, 20);
		fin.itemsRecogidos[0] = fin.rescatados[0] = fin.encontrados[0] = true;
		Host.Step(0.02f);
		Assert.False(o);
	}

	[Fact]
	public void ElDetectorDeSustoArmaSuBombilla()
	{
		ObjetoInteractuable o = Recogible("DetectorSustoMonster", "PuertaCerrada");
		o.gameObject.AddComponent<Rigidbody>().useGravity = false;
		GameObject bombilla = Objeto("Bombilla023");
		Host.Step(0.02f);
		// The detector is retagged DestruyeAlPasar, the light Interruptible, and gravity turns on.
		Assert.Equal(("DestruyeAlPasar", "Interruptible", true), (o.tag, bombilla.tag, o.rigidbody.useGravity));
	}
}
