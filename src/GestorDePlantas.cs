/*
 * Turns on plantaUno's collider and turns off plantaCero's when the player rises above height 10,
 * and does the reverse below it. The planta flag limits this to one switch per crossing.
 */
using UnityEngine;

public class GestorDePlantas : MonoBehaviour {
	int planta;
	public GameObject plantaCero;
	public GameObject plantaUno;
	GameObject pnj;
	// Use this for initialization
	void Start () {
	  pnj = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
	  if(pnj.transform.position.y>10){
		 if(planta==0){
		  plantaCero.collider.enabled = false;
		  plantaUno.collider.enabled = true;
		  planta=1;
		 }
	  }else{
		if(planta==1){
		  plantaCero.collider.enabled = true;
		  plantaUno.collider.enabled = false;
		  planta=0;
		}  
	  }
	}
}
