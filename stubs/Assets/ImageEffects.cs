/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (FinSuenyo): the camera image effects' settings, kept as data (nothing is drawn here).
 * HW_LerpParameters_Linear_C: a lerp that starts at time wait and lasts time seconds; Reset()
 * restarts it from now.
 * FocusParams: blurIteration, how many blur passes. ApplyMistScript: mistNoiseMe, turnItOff.
 */
using UnityEngine;

public class HW_LerpParameters_Linear_C : MonoBehaviour {

	public float wait = 0f;
	public float time = 1f;

	public void Reset () {
		wait = Time.time;
	}
}

public class FocusParams : MonoBehaviour {

	public int blurIteration = 1;
}

public class ApplyMistScript : MonoBehaviour {

	public int mistNoiseMe = 0;
	public bool turnItOff = false;
}
