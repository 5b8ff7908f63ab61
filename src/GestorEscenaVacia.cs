/*
 * Runs once in a transition scene. It frees unused assets and keeps the finish marker and touch
 * controls alive across the next load. It places the player, and for mission 1 also the finish
 * marker, according to Globals.mision. It then loads the scene named from the mission and
 * lugarInicial, and enables PreStage if that object is found.
 */
using UnityEngine;

public class GestorEscenaVacia : MonoBehaviour
{
	public GameObject player;
	public GameObject fin;
	private Vector3 posPlayer;
	private Vector3 rotPlayer;
	private	Vector3 posFinal;
	private Vector3 rotFinal;
	private	Vector3 escFinal;
	public string lugarInicial="Rellano";
	// Use this for initialization
	public void 	Start ()
	{
			Resources.UnloadUnusedAssets();
            System.GC.Collect();
      
		//Conservo objetos que se necesitan en la siguiente escena
		Object.DontDestroyOnLoad(GameObject.Find("FIN"));
        Object.DontDestroyOnLoad(GameObject.Find("Dual Joysticks"));
        Object.DontDestroyOnLoad(GameObject.Find("First Person Controls"));	
		// Any mission other than 1 or 2 leaves player and fin where the scene already placed them.
		switch(Globals.mision){
		case 1:
			player.transform.localPosition=new Vector3(68.20169f,1.878564f,-36.21485f);
			player.transform.localEulerAngles=new Vector3(0,310.0031f,0);
			fin.transform.position=new Vector3(-19.08391f,1.816485f,18.27666f);
			fin.transform.eulerAngles=new Vector3(0,0,0);
			fin.transform.localScale=new Vector3(1.644493f,2.849731f,2.164433f);
			break;
		case 2:
			player.transform.localPosition=new Vector3(17.10628f,9.989564f,-8.049692f);
			player.transform.localEulerAngles=new Vector3(0,0,0);
			Globals.pnjFemenino=true;
			break;
		}
		print ("Voy a cargar la escena");
		if(GameObject.Find("Loading"))GameObject.Find("Loading").renderer.enabled=true;
		// For example, mission 2 with the default lugarInicial gives "Mision2-Rellano", which is
		// stored in Globals.escenaCargada before the load.
		Globals.escenaCargada="Mision"+Globals.mision+"-"+lugarInicial;
		Application.LoadLevel("Mision"+Globals.mision+"-"+lugarInicial);
		print("escena cargada");
		if(GameObject.Find("PreStage")){(GameObject.Find("PreStage").GetComponent("PreStage") as PreStage).enabled=true;}
	}
}
