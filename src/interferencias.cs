/*
 * Plays a static-interference effect. It starts its sound and the main camera's interferencias
 * animation and waits one second. Then it shows this renderer cycling through the first six imgs
 * textures, one every 0.05 s, in four bursts, with the renderer hidden for 0.2, 0.1 and 0.3 s
 * between them.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class interferencias : MonoBehaviour
{
    public Texture2D[] imgs;
    private int i = 0;
    private int j = 0;
    public virtual IEnumerator Start()
    {
        audio.Play();
        Camera.main.animation.Play("interferencias");
        yield return new WaitForSeconds(1);
        print("PROCESOOOO");
        renderer.enabled = true;
        j = 0;
        // The first burst runs the six-frame cycle twice (0.6 s), and each later burst runs it
        // once (0.3 s); imgs needs at least six textures.
        while (j < 2)
        {
            i = 0;
            while (i < 6)
            {
                renderer.material.mainTexture = imgs[i];
                yield return new WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        renderer.enabled = false;
        yield return new WaitForSeconds(0.2f);
        renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                renderer.material.mainTexture = imgs[i];
                yield return new WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                renderer.material.mainTexture = imgs[i];
                yield return new WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        renderer.enabled = false;
        yield return new WaitForSeconds(0.3f);
        renderer.enabled = true;
        j = 0;
        while (j < 1)
        {
            i = 0;
            while (i < 6)
            {
                renderer.material.mainTexture = imgs[i];
                yield return new WaitForSeconds(0.05f);
                ++i;
            }
            ++j;
        }
        // The renderer ends hidden, about 3.1 s after Start began (1 + 0.6 + 0.2 + 0.3 + 0.1 + 0.3
        // + 0.3 + 0.3).
        renderer.enabled = false;
    }
}
