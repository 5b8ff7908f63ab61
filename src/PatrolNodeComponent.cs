/*
 * Declares no members, so attaching it adds no behavior to its object.
 */
using UnityEngine;

public class PatrolNodeComponent : MonoBehaviour {

}
