/*
 * Fades this object's Image from opaque to clear. StartFade sets alpha to 1, and Update lowers it
 * by 2 per unscaled second, so the fade takes half a second even when time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FaderAlphaEffect : MonoBehaviour
{
    private Image img;
    private float t;

    public void StartFade()
    {
        t = 1.0f;  
    }

    void Awake ()
    {
        img = GetComponent<Image>();
    }
        
    void Update ()
    {
        // Once t reaches zero it stays at 0. Update rewrites the alpha every frame, so alpha set
        // anywhere else is overwritten.
        t = t > 0.0f ? t - (2.0f * Time.unscaledDeltaTime) : 0.0f;
        img.color = new Color(img.color.r, img.color.g, img.color.b, t);
    }
}
