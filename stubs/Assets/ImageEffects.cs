/*
 * A small working replacement for outside code that can't be had here, written from its caller
 * (FinSuenyo): the camera image effects' settings, kept as data (nothing is drawn here).
 * HW_LerpParameters_Linear_C: a lerp that starts at time wait and lasts time seconds; Reset()
 * restarts it from now; Progreso is how far it has gone, 0..1.
 * FocusParams: blurIteration, how many blur passes. ApplyMistScript: mistNoiseMe, turnItOff.
 */
using UnityEngine;

public class HW_LerpParameters_Linear_C : MonoBehaviour {

	public float wait = 0f;
	public float time = 1f;

	public void Reset () {
		wait = Time.time;
	}

	public float Progreso {
		get {
			if (time <= 0f)
				return 1f;
			return Mathf.Clamp01((Time.time - wait) / time);
		}
	}
}

public class FocusParams : MonoBehaviour {

	public int blurIteration = 1;
}

public class ApplyMistScript : MonoBehaviour {

	public int mistNoiseMe = 0;
	public bool turnItOff = false;
}
