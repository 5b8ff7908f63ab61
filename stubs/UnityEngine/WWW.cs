// Stand-in for the game engine (not the engine itself): WWW reads file:// addresses and downloads
// http(s):// ones for real, through the http_proxy/HTTP_PROXY setting read at each request, so that a run
// or a test can point the game's fixed addresses at a server on this machine.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Fetches the address on a worker thread from construction on, from a cached copy, a local
	/// file or HTTP, and shows bytes and error only once the done flag is set.
	/// </summary>
	public class WWW
	{
		readonly string url;
		volatile bool hecho;
		volatile string fallo;
		byte[] datos;
		long recibidos, total;
		string cache;

		public WWW(string url)
		{
			this.url = url;
			Task.Run(() => Bajar());
		}

		WWW(string url, string cache)
		{
			this.url = url;
			this.cache = cache;
			Task.Run(() => Bajar());
		}

		// A downloaded file is kept per address and version under persistentDataPath.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			string nombre = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(url))) + "_" + version;
			return new WWW(url, Path.Combine(Application.persistentDataPath, "WWWCache", nombre));
		}

		void Bajar()
		{
			try
			{
				if (cache != null && File.Exists(cache)) { datos = File.ReadAllBytes(cache); return; }
				if (url.StartsWith("file://"))
				{
					string ruta = url.Substring(7);
					if (!File.Exists(ruta)) { fallo = "Couldn't open file " + ruta; return; }
					datos = File.ReadAllBytes(ruta);
					return;
				}
				HttpClientHandler manejador = new HttpClientHandler();
				string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
				manejador.UseProxy = !string.IsNullOrEmpty(proxy) && url.StartsWith("http://");
				if (manejador.UseProxy) manejador.Proxy = new WebProxy(proxy, false);
				using (HttpClient cliente = new HttpClient(manejador))
				{
					cliente.Timeout = TimeSpan.FromSeconds(30);
					using (HttpResponseMessage r = cliente.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).Result)
					{
						if (!r.IsSuccessStatusCode) { fallo = (int)r.StatusCode + " " + r.ReasonPhrase; return; }
						total = r.Content.Headers.ContentLength ?? 0;
						using (Stream s = r.Content.ReadAsStreamAsync().Result)
						using (MemoryStream m = new MemoryStream())
						{
							byte[] buf = new byte[8192];
							int n;
							while ((n = s.Read(buf, 0, buf.Length)) > 0) { m.Write(buf, 0, n); recibidos += n; }
							datos = m.ToArray();
						}
					}
				}
				if (cache != null)
				{
					Directory.CreateDirectory(Path.GetDirectoryName(cache));
					File.WriteAllBytes(cache, datos);
				}
			}
			catch (Exception e) { fallo = (e.InnerException ?? e).Message; }
			finally { hecho = true; }
		}

		public bool isDone { get { return hecho; } }
		public string error { get { return hecho ? fallo : null; } }
		public float progress { get { return hecho ? 1 : total > 0 ? (float)recibidos / total : 0; } }
		public byte[] bytes { get { return hecho ? datos : null; } }
		public AudioClip audioClip
		{
			get { return datos == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(url), duracion = datos.Length / 16000f }; }
		}
		public Texture2D texture
		{
			// Ignores the downloaded bytes and gives an empty texture, unlike the engine, which
			// loads the image into it.
			get { return new Texture2D { name = Path.GetFileNameWithoutExtension(url) }; }
		}
		public AssetBundle assetBundle { get { return datos == null ? null : new AssetBundle { bytes = datos, name = Path.GetFileNameWithoutExtension(url) }; } }
	}
}
