/*
 * Start only waits 1.2 seconds and then ends.
 */
using UnityEngine;
using System.Collections;

	public class Intro2 : MonoBehaviour {

		public IEnumerator Start(){
			yield return new WaitForSeconds(1.20f);
		}

}
