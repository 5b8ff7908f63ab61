/*
 * Data on a door trigger: where the player appears in the next scene, how it faces, whether the
 * door is open, and the phrase shown when it is locked.
 */
using UnityEngine;

public class DestinoPuerta : MonoBehaviour {
	public Vector3 posDestino;
	public Vector3 rotDestino;
	public bool puertaAbierta;
	public int numFrase;
}
