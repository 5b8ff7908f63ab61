[System.Serializable]
public class Visceras : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody[] cuerpos;
    private bool disminuir;
    private float j;
    public virtual System.Collections.IEnumerator Start()
    {
        for (int i = 0; i < 8; i++) cuerpos[i].AddForce(UnityEngine.Random.Range(-2.0f, 2.0f), 2, UnityEngine.Random.Range(-2.0f, 2.0f), UnityEngine.ForceMode.Impulse);
        yield return new UnityEngine.WaitForSeconds(10);
        j = ((UnityEngine.Component)this).transform.localScale.x;
        disminuir = true;
    }
    
    public virtual void Update()
    {
        if (disminuir) if (j > 0.01f)
        {
            j -= 0.01f;
            for (int i = 0; i < 8; i++) ((UnityEngine.Component)cuerpos[i]).transform.localScale = new UnityEngine.Vector3(j, j, j);
        }
        else UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
    }
    
    public virtual void Main()
    {
    }
}
