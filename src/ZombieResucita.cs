[System.Serializable]
public class ZombieResucita : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        ((UnityEngine.Component)((UnityEngine.Component)this).transform.parent).gameObject.SendMessage("SetIsDead");
    }
    
    public virtual void Main()
    {
    }
}
