/*
 * Throws eight viscera bodies with random sideways and upward impulses, then after ten seconds
 * shrinks them each frame and destroys the whole object once they are tiny.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Visceras : MonoBehaviour
{
    public Rigidbody[] cuerpos;
    private bool disminuir;
    private float j;
    public virtual IEnumerator Start()
    {
        for (int i = 0; i < 8; i++) cuerpos[i].AddForce(Random.Range(-2.0f, 2.0f), 2, Random.Range(-2.0f, 2.0f), ForceMode.Impulse);
        yield return new WaitForSeconds(10);
        j = transform.localScale.x;
        disminuir = true;
    }
    
    public virtual void Update()
    {
        // The scale shrinks by 0.01 per frame, starting from this object's x scale, so a scale of
        // 1 takes about 99 frames; cuerpos needs at least eight entries.
        if (disminuir) if (j > 0.01f)
        {
            j -= 0.01f;
            for (int i = 0; i < 8; i++) cuerpos[i].transform.localScale = new Vector3(j, j, j);
        }
        else Destroy(gameObject);
    }
}
