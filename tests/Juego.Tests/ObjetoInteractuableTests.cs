using UnityEngine;
using Xunit;

public class ObjetoInteractuableTests : EscenaJugador
{
	Interruptor llave;

	// The player's scene with the key (tagged "MensajeMision") and the sounds' manager (tagged "sonidos").
	void Escena(int etapa = 1)
	{
		Jugador();
		GameObject l = Objeto("Llave", typeof(Interruptor));
		l.tag = "MensajeMision";
		llave = l.GetComponent<Interruptor>();
		llave.ActIndex = etapa;
		GameObject s = Objeto("GestorSonidos", typeof(AudioSourceManager));
		s.tag = "sonidos";
		s.GetComponent<AudioSourceManager>().SubidaVida = Host.Clip("SubidaVida", 1);
	}

	// A pickup in the player's way; the player walks into it when z is 0.5.
	static ObjetoInteractuable Objeto(string nombre, string tag, float z = 0.5f)
	{
		GameObject o = Objeto(nombre, typeof(BoxCollider), typeof(ObjetoInteractuable));
		o.collider.isTrigger = true;
		o.tag = tag;
		o.transform.position = new Vector3(0, 0, z);
		return o.GetComponent<ObjetoInteractuable>();
	}

	[Fact]
	public void UnObjetoSeGuardaHablaYSeQuita()
	{
		Escena();
		fin.tag = "MisionActiva";
		ObjetoInteractuable o = Objeto("ObjetoInteractuable", "Untagged");
		o.id = 1;
		o.numFrase = 2;
		Host.Run(2.6f);
		Assert.True(fin.itemsRecogidos[1]);
		Assert.False(o);
		Assert.True(GameObject.Find("One shot audio").audio.isPlaying);
		Host.Run(3);
		Assert.StartsWith("Este casco puede ser útil", hud.transform.Find("panelInfo/TextoInfo").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void UnArmaHaceSusCopiasConNombre()
	{
		Escena();
		ObjetoInteractuable o = Objeto("Escopeta", "Arma");
		o.numObjeto = 1;
		o.gameObject.AddComponent<DestruyeAlEntrar>();
		Host.Step(0.02f);
		GameObject[] copias = GameObject.FindGameObjectsWithTag("ArmaRecogida");
		Assert.Equal(2, copias.Length);
		Assert.All(copias, c => Assert.Equal("ArmaEscopeta", c.name));
		Assert.Equal("ArmaEscopeta", Globals.nombreObjetoRecogido);
		Assert.True(fin.itemsRecogidos[0]);
		Assert.False(o);
	}

	[Theory]
	[InlineData("EscopetaRecogida", 1, 2)]
	[InlineData("BazukaRecogida", 2, 3)]
	public void RecogerElArmaSubeLaLlave(string nombre, int antes, int despues)
	{
		Escena(antes);
		ObjetoInteractuable o = Objeto(nombre, "ArmaRecogida");
		Host.Step(0.02f);
		Assert.Equal(despues, llave.ActIndex);
		Host.Step(0.02f);
		Assert.False(o);
	}

	[Theory]
	[InlineData("ArmaPistola", 0)]
	[InlineData("ArmaEscopeta", 1)]
	[InlineData("ArmaBazuka", 2)]
	public void LaMunicionVaALaReservaDelArmaActual(string arma, int indice)
	{
		Escena();
		Objeto(arma, "ArmaRecogida", 50);
		Globals.nombreObjetoRecogido = arma;
		ObjetoInteractuable o = Objeto("Cajas", "Municion");
		o.numMunicion = 6;
		int[] antes = (int[])fin.reservaArmas.Clone();
		Host.Step(0.02f);
		for (int i = 0; i < 3; i++) Assert.Equal(antes[i] + (i == indice ? 6 : 0), fin.reservaArmas[i]);
		Assert.False(o);
	}

	[Theory]
	[InlineData(2, false)]
	[InlineData(3, true)]
	public void UnRescateSoloCuentaConLaLlaveEnLaEtapa3(int etapa, bool rescatado)
	{
		Escena(etapa);
		ObjetoInteractuable o = Objeto("Vecino", "Rescatable");
		o.damage = 2;
		Host.Step(0.02f);
		Assert.Equal(rescatado, fin.rescatados[0]);
		Assert.Equal(rescatado ? 2 : 0, fin.vidasVbles[0].number);
		Assert.Equal(rescatado, !o);
	}

	// A find in mission 9 completes the stage when it was the last thing missing.
	[Theory]
	[InlineData(true, true)]
	[InlineData(false, false)]
	public void UnHallazgoSeGuardaYCompletaLaMision(bool loDemasHecho, bool completada)
	{
		Escena();
		fin.misionActiva = 9;
		Host.Step(0.02f);
		fin.itemsRecogidos[0] = fin.itemsRecogidos[1] = fin.rescatados[0] = loDemasHecho;
		ObjetoInteractuable o = Objeto("ObjetoAEncontrar", "Untagged");
		Host.Step(0.02f);
		Assert.True(fin.encontrados[0]);
		Assert.Equal(completada, Globals.finPartida);
		Host.Step(0.02f);
		Assert.False(o);
	}

	[Theory]
	[InlineData("ObjetoInteractuable", "Untagged")]
	[InlineData("Escopeta", "Arma")]
	[InlineData("Vecino", "Rescatable")]
	[InlineData("ObjetoAEncontrar", "Untagged")]
	public void LoYaRecogidoSeQuitaAlEmpezar(string nombre, string tag)
	{
		Escena();
		Host.Step(0.02f);
		fin.itemsRecogidos[0] = fin.rescatados[0] = fin.encontrados[0] = true;
		ObjetoInteractuable o = Objeto(nombre, tag, 20);
		Host.Step(0.02f);
		Assert.False(o);
	}

	[Fact]
	public void ElDetectorDeSustoArmaSuBombilla()
	{
		Escena();
		ObjetoInteractuable o = Objeto("DetectorSustoMonster", "PuertaCerrada");
		o.gameObject.AddComponent<Rigidbody>().useGravity = false;
		GameObject bombilla = Objeto("Bombilla023");
		Host.Step(0.02f);
		Assert.Equal("DestruyeAlPasar", o.tag);
		Assert.Equal("Interruptible", bombilla.tag);
		Assert.True(o.rigidbody.useGravity);
	}
}
