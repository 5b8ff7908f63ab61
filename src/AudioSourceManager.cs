/*
 * Data on the object tagged "sonidos": the clip played when a life, an item or a find is picked up.
 */
using UnityEngine;

public class AudioSourceManager : MonoBehaviour {
	public AudioClip SubidaVida;
}
