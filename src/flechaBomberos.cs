/*
 * Destroys this object when any collider first enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class flechaBomberos : MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
        Destroy(gameObject);
    }
}
