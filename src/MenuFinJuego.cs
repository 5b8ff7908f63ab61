/*
 * Declares MenuFinJuego as a MonoBehaviour component that has no members.
 */
using UnityEngine;

public class MenuFinJuego : MonoBehaviour {
}
