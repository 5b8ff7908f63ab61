/*
 * Runs InstaladorAndroid against a Servidor that answers each request with 1000 bytes or with a
 * failure. It checks the percentage text, the order of the requests and the load of 00-Idiomas.
 */
using System.Threading;
using UnityEngine;
using Xunit;

public class InstaladorAndroidTests : Escena
{
	/// <summary>
	/// Common prefix of both requests; each request adds 1 or 2 and .unity3d.
	/// </summary>
	const string Paquetes = "http://downloads.example/streamed-android/Streamed-REC-B";

	static TextMesh Instalador()
	{
		CamaraPrincipal();
		InstaladorAndroid instalador = Objeto("Instalador", typeof(InstaladorAndroid)).GetComponent<InstaladorAndroid>();
		instalador.porcentaje = Objeto("Porcentaje", typeof(TextMesh)).GetComponent<TextMesh>();
		return instalador.porcentaje;
	}

	[Fact]
	public void BajaLosDosPaquetesMostrandoElPorcentajeYCargaIdiomas()
	{
		// Each Release lets the held download go on to its end.
		using (Servidor web = new Servidor(url => new byte[1000]) { Pausa = new SemaphoreSlim(0) })
		{
			TextMesh porcentaje = Instalador();
			// The two bundles share 100 %, so half of the first is 0.5 × 50 = 25 and half of the
			// second is 50 + 25 = 75.
			Assert.True(Hasta(() => porcentaje.text == "25 %"));  // half of the first bundle
			web.Pausa.Release();
			Assert.True(Hasta(() => porcentaje.text == "75 %"));  // half of the second
			web.Pausa.Release();
			Assert.True(Hasta(() => Application.loadedLevelName == "00-Idiomas"));
			Assert.Equal(new[] { Paquetes + "1.unity3d", Paquetes + "2.unity3d" }, web.Pedidos);
		}
	}

	// A failed bundle is logged and the installer goes on to the next one and to the languages.
	[Fact]
	public void UnaDescargaFallidaSeAnotaYSigue()
	{
		// The first bundle gets a null body; the test expects a logged 404 error and the second
		// request still made.
		using (Servidor web = new Servidor(url => url.EndsWith("1.unity3d") ? null : new byte[1000]))
		{
			Instalador();
			Assert.True(Hasta(() => Application.loadedLevelName == "00-Idiomas"));
			Assert.True(Registrado("Error: 404 Not Found"));
			Assert.Equal(new[] { Paquetes + "1.unity3d", Paquetes + "2.unity3d" }, web.Pedidos);
		}
	}
}
