/*
 * Checks that PruebaCargaRecursos downloads files it does not already have and reuses the copies
 * it has saved. Servidor stands in for the web: it answers each requested URL with the bytes its
 * lambda returns and records every request in Pedidos. Files live under
 * Application.persistentDataPath, so a test can seed them beforehand or read them afterwards. Each
 * test waits until a texture or the final status text appears, then checks the requests, the log
 * and the saved files.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PruebaCargaRecursosTests : Escena
{
	static GameObject Prueba()
	{
		GameObject go = Objeto("Prueba", typeof(AudioSource), typeof(MeshRenderer), typeof(GUIText), typeof(PruebaCargaRecursos));
		// Status messages go to the object's own GUIText, which is where the tests read "ARCHIVOS
		// CARGADOS.".
		go.GetComponent<PruebaCargaRecursos>().guitexture = go.guiText;
		return go;
	}

	static string Ruta(string nombre) { return Path.Combine(Application.persistentDataPath, nombre); }

	[Fact]
	public void ConLosArchivosYaGuardadosNoBajaNadaYLosUsa()
	{
		// Seeding all three files means none of them should be requested.
		File.WriteAllBytes(Ruta("ESP2.jpg"), new byte[10]);
		File.WriteAllBytes(Ruta("shadow.png"), new byte[10]);
		File.WriteAllBytes(Ruta("audio.mp3"), new byte[32000]);
		using (Servidor web = new Servidor(url => new byte[10]))
		{
			GameObject prueba = Prueba();
			Assert.True(Hasta(() => prueba.renderer.material.mainTexture != null));
			Assert.Empty(web.Pedidos);
			// Each of the three files logs one "already downloaded" line.
			Assert.Equal(3, Host.Log.FindAll(l => l == "YA SE HABIA DESCARGADO").Count);
			Assert.Equal("ARCHIVOS CARGADOS.", prueba.guiText.text);
			Assert.True(prueba.audio.isPlaying);
			// The texture takes its name from the file shadow.png.
			Assert.Equal("shadow", prueba.renderer.material.mainTexture.name);
		}
	}

	// In a new data folder the three files are fetched and saved, then used.
	[Fact]
	public void LosQueFaltanSeBajanYSeGuardan()
	{
		byte[] imagen = { 137, 80, 78, 71, 1, 2, 3 };
		// PNG URLs get the small image bytes; every other URL gets 16000 bytes.
		using (Servidor web = new Servidor(url => url.EndsWith(".png") ? imagen : new byte[16000]))
		{
			GameObject prueba = Prueba();
			Assert.True(Hasta(() => prueba.renderer.material.mainTexture != null));
			// One request is made per missing file.
			Assert.Equal(3, web.Pedidos.Count);
			Assert.Contains("http://img156.imageshack.us/img156/5710/shadowproblem.png", web.Pedidos);
			Assert.Equal(imagen, File.ReadAllBytes(Ruta("shadow.png")));
			Assert.Equal(16000, File.ReadAllBytes(Ruta("audio.mp3")).Length);
			Assert.True(File.Exists(Ruta("ESP2.jpg")) && prueba.audio.isPlaying);
		}
	}

	// A failed download is logged and saves nothing; the test goes on with the other files.
	[Fact]
	public void UnaDescargaFallidaNoGuardaNada()
	{
		// A null answer for the PNG makes that request fail, and the test expects a 404 to be
		// logged.
		using (Servidor web = new Servidor(url => url.EndsWith(".png") ? null : new byte[16000]))
		{
			GameObject prueba = Prueba();
			Assert.True(Hasta(() => prueba.guiText.text == "ARCHIVOS CARGADOS."));
			Assert.True(Registrado("Error: 404 Not Found"));
			Assert.False(File.Exists(Ruta("shadow.png")));
			Assert.True(File.Exists(Ruta("ESP2.jpg")) && File.Exists(Ruta("audio.mp3")));
		}
	}
}
