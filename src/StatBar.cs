/*
 * Shows a stat as a filled Image. SetMax sets the limit, SetCurrent clamps the value into [0,
 * pmax] and writes pcur / pmax as fillAmount, and Update writes the same fill every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour
{
    public int pcur;
    public int pmax;
    public GameObject BarIndicator;
    public GameObject BarBack;
    public Color barColor = Color.white;
    float dx;

    public Image indicatorImage;

    private void Awake() {
        indicatorImage = BarIndicator.GetComponent<Image>();
        indicatorImage.color = barColor;
    }

    public void SetCurrent(int value)
    {
        if (value < 0) { pcur = 0; }
        else if (value > pmax) { pcur = pmax; }
        else { pcur = value; }

        dx = (float)pcur / pmax;
        if (dx > 1)
            dx = 1f;
        else if (dx < 0)
            dx = 0f;
        indicatorImage.fillAmount = dx;
    }
    /// <summary>
    /// Zero and negative values are ignored, so this method never sets pmax to 0 or below.
    /// </summary>
    public void SetMax(int value) { 
        if(value>0)
            pmax = value; 
    }

    private void Update()
    {
        dx = (float)pcur / pmax;
        if (dx > 1) dx = 1f;
        else if (dx < 0) dx = 0f;
        indicatorImage.fillAmount = dx;
    }
}
