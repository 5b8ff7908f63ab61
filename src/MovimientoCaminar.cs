/*
 * Each frame logs the cosine of angulo in degrees, then advances it one degree.
 */
using UnityEngine;

public class MovimientoCaminar : MonoBehaviour {

	public int angulo;

	public void Update () {
		print (Mathf.Cos(angulo * Mathf.Deg2Rad));
		angulo ++;
		if (angulo == 360) angulo = 0;

	} 
}
