/*
 * Plays a timed intro cutscene on a 4:3 intro camera: two info phrases, the rooftop zombie being
 * shot with blood and a spreading pool, then a slow fade to black. It then switches to gameplay by
 * moving the helicopter, removing the soldier, activating the player, fading in and enabling both
 * joysticks, and finally destroys itself.
 */
using UnityEngine;
using System.Collections;

public class IntroHelicoptero : MonoBehaviour {
	public GameObject player;
	public GameObject sangre;
	public GameObject charco;
	
	// Use this for initialization
	public IEnumerator Start () {
		
		GameObject.Find("CamaraINTRO").camera.aspect=1.3333334f;
		yield return new WaitForSeconds(3);
		
		GameObject.Find("Info").GetComponent<InfoMisiones>().pintarFrase(null,160,true);
		GameObject.Find("Info").GetComponent<InfoMisiones>().pintarFrase(null,161,false);
		
		yield return new WaitForSeconds(3.25f);
		Vector3 posSangre;
		// The kill happens 6.25 s in. Blood spawns 1.6 units above the zombie's origin and the
		// pool spawns at its origin.
		posSangre=GameObject.Find("ZombieAzotea").transform.position+new Vector3(0,1.6f,0);
		Instantiate(sangre,posSangre,Quaternion.identity);
		GameObject aux = Instantiate(charco,GameObject.Find("ZombieAzotea").transform.position,Quaternion.identity) as GameObject;
		GameObject.Find("zombie_animated").animation.CrossFade("die");
		audio.Play();
		yield return new WaitForSeconds(0.5f);
		aux.animation.Play("sangreSuelo");
		yield return new WaitForSeconds(22.25f);
		GameObject.Find("PlanoNegroIntro").renderer.enabled=true;
		// A speed of 0.333 stretches the fade to about three times its clip length.
		GameObject.Find("PlanoNegroIntro").animation["FadeOut"].speed=0.333f;
		GameObject.Find("PlanoNegroIntro").animation.Play("FadeOut");
		yield return new WaitForSeconds(3);
		// The switch to gameplay starts 32 s after the scene begins (3 + 3.25 + 0.5 + 22.25 + 3).
		camera.enabled=false;
		GameObject.Find("Helicoptero").transform.position=new Vector3(-22.50f,5.17f,10.70f);
		GameObject.Find("Helicoptero").transform.localEulerAngles=new Vector3(0f,42f,-10f);
		Destroy(GameObject.Find("Soldier"));
		Destroy(GameObject.Find("Soldier_mesh"));
		player.SetActiveRecursively(true);
		GameObject.Find("PlanoNegro").animation.Play("FadeIn");
		yield return new WaitForSeconds(1);
		GameObject.Find("PlanoNegro").active=false;
		(GameObject.Find("LeftJoystick").GetComponent(typeof(GUITexture)) as GUITexture).enabled=true;
		(GameObject.Find("RightJoystick").GetComponent(typeof(GUITexture)) as GUITexture).enabled=true;
		Destroy(this.gameObject);
	}
}
