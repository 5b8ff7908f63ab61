/*
 * Downloads three files into the persistent data folder unless a copy is already there, then plays
 * the cached audio and sets the cached image as the material's texture. Start launches one GetFile
 * coroutine per file; GetFile tries the local copy first and, if reading it fails, hands off to
 * LoadAndSaveFile, which fetches the URL and writes the bytes. Both paths decrement the shared
 * numDownloads counter, which Start polls each frame and Update watches.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class PruebaCargaRecursos : MonoBehaviour {
	int numDownloads;
	public GUIText guitexture;
	
	IEnumerator Start () {
		
		guitexture.text = "CARGANDO ARCHIVOS...";
		// Must equal the number of GetFile coroutines started below, since each file decrements it
		// exactly once.
		numDownloads = 3;
		StartCoroutine( GetFile("http://s5.as.com/recorte/20111010dasdaiftb_3/C280/Ies/Espana_pasa_Madrid_Barcelona.jpg","ESP2.jpg") );
		StartCoroutine( GetFile("http://img156.imageshack.us/img156/5710/shadowproblem.png","shadow.png") );
		StartCoroutine( GetFile("http://www.estudio.example/seco1.mp3","audio.mp3") );
		

		while(numDownloads>0){
			// wait until all files have been downloaded
			yield return 0;
		}
		
		// LOAD RESOURCES USING WWW
		guitexture.text="ARCHIVOS CARGADOS.";

		//cargo el audio
		WWW www = new WWW("file://" + Application.persistentDataPath + "/audio.mp3");
        yield return www;
		audio.clip = www.audioClip;
		audio.Play();
		
		//cargo la textura
		www = new WWW("file://" + Application.persistentDataPath + "/shadow.png");
		yield return www;
		renderer.material.mainTexture = www.texture;
		
		

	}

	IEnumerator GetFile(string url, string name){
		WWW www = new WWW("file://" + Application.persistentDataPath + "/" + name);        
        yield return www;
		// A read error means the file is not cached yet, so it is downloaded.
		if(www.error != null){
			Debug.Log(www.error);
			StartCoroutine( LoadAndSaveFile(url, name) );
		}else{
			Debug.Log("YA SE HABIA DESCARGADO");
			numDownloads--;
		}
    }
	
	IEnumerator LoadAndSaveFile(string path, string name){
		Debug.Log(path + "/" + name);
		WWW www = new WWW(path);
        yield return www;
		// A failed download saves nothing, so the file is fetched again next time.
		if(www.error != null)
			Debug.LogError(www.error);
		else{
			Debug.Log("GUARDANDO::: " + Application.persistentDataPath + "/" + name);
			// File.Create replaces any existing file of that name.
			FileStream file = File.Create(Application.persistentDataPath + "/" + name);
			file.Write(www.bytes, 0, www.bytes.Length);
			file.Close();
		}
		numDownloads--;
	}
	
	
	// Update is called once per frame
	void Update () {
	    // Disabling the component does not stop Start's coroutine.
	    if(numDownloads==0){
			Debug.LogWarning("TODOS LOS ARCHIVOS SE HAN DESCARGADO");
			this.enabled = false;
		}
	}
}
