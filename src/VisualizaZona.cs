/*
 * Keeps its object alive across scene loads. After each load it shows the new scene's name, and
 * adds Globals.puerta for the transition scene.
 */
using UnityEngine;

public class VisualizaZona : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnLevelWasLoaded() {
		if(Application.loadedLevelName=="EscenaTransicion"){
		   this.guiText.text = Application.loadedLevelName + " hacia " + Globals.puerta;
		}else{
			this.guiText.text = Application.loadedLevelName;
		}

	}
}
