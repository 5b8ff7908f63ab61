/*
 * Plays the menu background animation at half speed. The coroutine flickers the material through
 * the second and third textures, 0.1 s each, then rests on the first, so it needs at least three
 * textures.
 */
using UnityEngine;
using System.Collections;
public class FondoMenuAnimado : MonoBehaviour {

public Texture[] texturasFondo;
	public void Start () {
    	animation["FondoMenu"].speed = 0.5f;
    }
    	 
public IEnumerator Interferencia () {
		renderer.material.mainTexture = texturasFondo[1];
		yield return new WaitForSeconds(0.1f);
		renderer.material.mainTexture = texturasFondo[2];
		yield return new WaitForSeconds(0.1f);
		renderer.material.mainTexture = texturasFondo[0];
	}
}
