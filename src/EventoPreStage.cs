/*
 * When no PreStage object exists, activates Evento16 with its children and resends OnEnable to the
 * objects named 0 through 3.
 */
using UnityEngine;

public class EventoPreStage : MonoBehaviour 
{
	void Start ()
	{
		if(!GameObject.Find("PreStage"))
		{
			GameObject.Find("Evento16").SetActiveRecursively(true);
			
			GameObject.Find("0").SendMessage("OnEnable");
			GameObject.Find("1").SendMessage("OnEnable");
			GameObject.Find("2").SendMessage("OnEnable");
			GameObject.Find("3").SendMessage("OnEnable");
		}
	}
}
