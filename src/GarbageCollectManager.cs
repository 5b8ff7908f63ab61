/*
 * Forces a 4:3 aspect on the main camera and the optional HUD camera, then runs a full garbage
 * collection every frameFreq frames.
 */
using UnityEngine;
using System;

class GarbageCollectManager : MonoBehaviour {
	
	public int frameFreq = 30;
	
	void Start () {
		// fix aspect ratio
		GameObject.Find("Main Camera").camera.aspect = 4f/3f;
		if(GameObject.Find("CameraDelHud")) {
				GameObject.Find("CameraDelHud").camera.aspect = 4f/3f;
		}
	}
	
	void Update () 
	{
		if (Time.frameCount % frameFreq == 0)
			GC.Collect();
	}
}
