/*
 * Downloads two asset bundles one after the other, each taken from the cache when its version
 * matches, while showing combined progress. Afterwards it loads the 00-Idiomas scene.
 */
using UnityEngine;
using System.Collections;

public class InstaladorAndroid : MonoBehaviour 
{
	public TextMesh porcentaje;

	WWW download;

	int currentDownload;
	float totalDownloads = 2; 
	
	bool descargando = false;

	void Start () 
	{
		Camera.mainCamera.aspect = 4.0f/3.0f;
		StartCoroutine("CargarRecursos");
	}
	
	void Download(string url) 
	{
		descargando = true;
		currentDownload++;
		// Version 5 is the cache key, so a bundle already cached with version 5 is not fetched
		// again.
		StartCoroutine(GetFile(url, 5));
	}
	
	IEnumerator CargarRecursos() 
	{
		Download("http://downloads.example/streamed-android/Streamed-REC-B1.unity3d");	
		
		// Polls every frame until GetFile clears descargando, so the second download starts only
		// after the first ends.
		while (descargando)
			yield return 0;
		
		Download("http://downloads.example/streamed-android/Streamed-REC-B2.unity3d");	
		
		while (descargando)
			yield return 0;

		Application.LoadLevel("00-Idiomas");			
	}
	
	IEnumerator GetFile (string url,int version)
	{
		Debug.Log("**** COMIENZA LA DESCARGA DE: " + url + "****");
		
		download = WWW.LoadFromCacheOrDownload(url, version);
		
		yield return download;
		
		if(download.error != null)
			Debug.LogError(download.error);
		else
		{
			AssetBundle bundle= download.assetBundle;
			Debug.Log("TERMINA DE CARGAR");
		}
		descargando = false;
	}	

	void Update () 
	{
		// Each download fills half the bar: p=0.4 on the first shows 0.4/2*100 = 20 %, and on the
		// second (0.4+(2-2+1))/2*100 = 70 %.
		if(currentDownload == 1)
			porcentaje.text = (((download.progress)) / totalDownloads) * 100 + " %";
		else
			porcentaje.text = (((download.progress) + (totalDownloads - currentDownload + 1)) / totalDownloads) * 100 + " %";
		
		Debug.Log(download.progress);
	}
}
