/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (GestorEventos). DynamicObject: data, whether the player can interact with the object.
 * DynamicObjectNodeAction: OnActivate() plays its object's animation (the default clip).
 */
using UnityEngine;

public class DynamicObject : MonoBehaviour {

	public bool IsInteractive = true;
}

public class DynamicObjectNodeAction : MonoBehaviour {

	public void OnActivate () {
		if (animation != null)
			animation.Play();
	}
}
