/*
 * On "TotalMusic": the music and effect clips and the channel sources that play them. At Awake,
 * totalMusic and totalEfects map each clip's name to its index. play and playFx put a clip on a
 * channel, after an optional delay; stop stops the channel playing an effect.
 */
using UnityEngine;
using System.Collections;

public class AudioGestion : MonoBehaviour {
	public AudioClip[] musicas;
	public AudioClip[] efectos;
	public AudioSource[] canales;
	public Hashtable totalMusic = new Hashtable();
	public Hashtable totalEfects = new Hashtable();

	void Awake () {
		for (int i = 0; i < musicas.Length; i++)
			totalMusic[musicas[i].name] = i;
		for (int i = 0; i < efectos.Length; i++)
			totalEfects[efectos[i].name] = i;
	}

	public void play (object indice, float volumen, float retardo, int canal) {
		StartCoroutine(reproducir(musicas[(int)indice], volumen, retardo, canal));
	}

	public void playFx (string nombre, float volumen, float retardo, int canal) {
		StartCoroutine(reproducir(efectos[(int)totalEfects[nombre]], volumen, retardo, canal));
	}

	public void stop (int indice) {
		for (int i = 0; i < canales.Length; i++)
			if (canales[i].clip == efectos[indice])
				canales[i].Stop();
	}

	IEnumerator reproducir (AudioClip clip, float volumen, float retardo, int canal) {
		if (retardo > 0)
			yield return new WaitForSeconds(retardo);
		canales[canal].clip = clip;
		canales[canal].volume = volumen;
		canales[canal].Play();
	}
}
