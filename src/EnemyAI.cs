/*
 * Data on "TemporaryIAEnemy": cuchillero 1 sends the knife man.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	public int cuchillero;
}
