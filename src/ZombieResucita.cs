/*
 * On start, asks the parent object to run SetIsDead through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class ZombieResucita : MonoBehaviour
{
    public virtual void Start()
    {
        transform.parent.gameObject.SendMessage("SetIsDead");
    }
}
