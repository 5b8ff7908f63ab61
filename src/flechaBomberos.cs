[System.Serializable]
public class flechaBomberos : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter()
    {
        UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
    }
    
    public virtual void Main()
    {
    }
}
