/*
 * Sets the scene's ambient light in Start to a grey chosen by Globals.mision, keeping the existing
 * alpha.
 */
using UnityEngine;

public class AjusteLuzAmbiental : MonoBehaviour
{
	// Use this for initialization
	public void Start ()
	{
	// ################# CODIGO CUTRE TEMPORAL EN VEZ DE PASAR LUZ AMBIENTAL ##################
	
	    if (Globals.mision == 5) {
	    	// In mission 5 the scene Mision5-Piso6Der keeps whatever ambient light it already has;
	    	// every other scene in that mission gets the darker grey.
	    	if (Application.loadedLevelName != "Mision5-Piso6Der") {
		        RenderSettings.ambientLight = new Color(0.0625f, 0.0625f, 0.0625f, RenderSettings.ambientLight.a);
		    } 
	    } else
	    if (Globals.mision == 6) {
	        RenderSettings.ambientLight = new Color(0.0625f, 0.0625f, 0.0625f, RenderSettings.ambientLight.a);
	    } else {
	        // Missions other than 5 and 6 get the lighter grey.
	        RenderSettings.ambientLight = new Color(0.1171875f, 0.1171875f, 0.1171875f, RenderSettings.ambientLight.a);
	    }
	}
}
