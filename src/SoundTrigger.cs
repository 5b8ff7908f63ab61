/*
 * Data: the zombie counters of the sound trigger.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour {
	public int numZombies;
	public int zombiesEnEscena;
}
