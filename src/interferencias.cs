[System.Serializable]
public class interferencias : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture2D[] imgs;
    private int i = 0;
    private int j = 0;
    public virtual System.Collections.IEnumerator Start()
    {
        ((UnityEngine.Component)this).audio.Play();
        ((UnityEngine.Component)UnityEngine.Camera.main).animation.Play("interferencias");
        yield return new UnityEngine.WaitForSeconds(1);
        UnityEngine.MonoBehaviour.print((object)"PROCESOOOO");
        ((UnityEngine.Component)this).renderer.enabled = true;
        j = 0;
        while (j < 2)
        {
            i = 0;
            while (i < 6)
            {
                ((UnityEngine.Component)this).renderer.material.mainTexture = imgs[i];
                yield return new UnityEngine.WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        ((UnityEngine.Component)this).renderer.enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.2f);
        ((UnityEngine.Component)this).renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                ((UnityEngine.Component)this).renderer.material.mainTexture = imgs[i];
                yield return new UnityEngine.WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        ((UnityEngine.Component)this).renderer.enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.1f);
        ((UnityEngine.Component)this).renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                ((UnityEngine.Component)this).renderer.material.mainTexture = imgs[i];
                yield return new UnityEngine.WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        ((UnityEngine.Component)this).renderer.enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.3f);
        ((UnityEngine.Component)this).renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                ((UnityEngine.Component)this).renderer.material.mainTexture = imgs[i];
                yield return new UnityEngine.WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        ((UnityEngine.Component)this).renderer.enabled = false;
    }
    
    public virtual void Main()
    {
    }
}
