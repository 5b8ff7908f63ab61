/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (GestorEventos). Data a scene sets: ID.NameInController, the weapon's name in the player's
 * animation clips ("<name> Idle"), and Attach.DynamicObject, the object attached to the weapon.
 */
using UnityEngine;

public class vp_FPWeapon : MonoBehaviour {

	[System.Serializable]
	public class Identidad {
		public string NameInController = "";
	}

	[System.Serializable]
	public class Enganche {
		public DynamicObject DynamicObject;
	}

	public Identidad ID = new Identidad();
	public Enganche Attach = new Enganche();
}
