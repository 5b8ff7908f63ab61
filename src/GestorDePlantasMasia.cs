/*
 * Switches every collider under two floor objects by the player's height. Below 13, plantaUno's
 * colliders are on and plantaCero's are off; at 13 or higher it is the reverse.
 */
using UnityEngine;

public class GestorDePlantasMasia : MonoBehaviour {
	int planta;
	public GameObject plantaCero;
	public GameObject plantaUno;
	GameObject pnj;
	// Use this for initialization
	void Start () {
	  pnj = GameObject.Find("Player");
	  
	}
		void SetPlanta(GameObject go, bool state)
   {
       // Without arguments this includes go's own colliders but skips inactive children.
       Collider[] collidersInChildren = go.GetComponentsInChildren<Collider>();
       foreach (Collider co in collidersInChildren) co.enabled = state;
   }
	// Update is called once per frame
	void Update () {
	  if(pnj.transform.position.y<13){
		 // planta starts at 0, so the first frame below 13 performs a switch. Before that, the
		 // colliders keep their scene settings.
		 if(planta==0){
		  SetPlanta(plantaCero, false);
		  SetPlanta(plantaUno, true);
		  planta=1;
		 }
	  }else{
		if(planta==1){
		 SetPlanta(plantaCero, true);
		 SetPlanta(plantaUno, false);
		  planta=0;
		}  
	  }
	}
}
