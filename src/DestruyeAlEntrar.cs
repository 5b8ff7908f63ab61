/*
 * Marker: a weapon pickup that has it is destroyed when the player takes it.
 */
using UnityEngine;

public class DestruyeAlEntrar : MonoBehaviour {
}
