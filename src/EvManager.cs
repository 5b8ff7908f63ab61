/*
 * Marks the objects that FinSuenyo looks up as its events ("Number1", "Number2").
 */
using UnityEngine;

public class EvManager : MonoBehaviour {
}
