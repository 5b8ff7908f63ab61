/*
 * Each frame that the SmoothLookAt has no target, gives it the first scene object found from a
 * fixed list of names, in priority order. Once a target is set, the search stops until that target
 * is cleared again.
 */
using UnityEngine;

public class FlechaObjetivo : MonoBehaviour {
	public SmoothLookAt sm;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(sm.target==null){
			Debug.Log("BUSCANDO FLECHA DE BOMBEROS");
			if( GameObject.Find("flechaBOMBEROS")){
				sm.target =GameObject.Find("flechaBOMBEROS").transform;
		    }else if(GameObject.Find("casco")){
				sm.target =GameObject.Find("casco").transform;
			}else if(GameObject.Find("ropa")){
				sm.target =GameObject.Find("ropa").transform;
			}else if(GameObject.Find("linterna")){
				sm.target =GameObject.Find("linterna").transform;
			}else if(GameObject.Find("Bombero3")){
				sm.target =GameObject.Find("Bombero3").transform;
			}
		}
	}
}
