/*
 * Scales a world-space health bar over a bot and turns it to match the camera, only while its
 * renderer is visible. Start fills in missing references from the parent BotController, the main
 * camera and a child Renderer.
 */
using UnityEngine;

public class BotHealthBar : MonoBehaviour
{
    public BotController Bot;
    public Transform CameraTransform;
    public Renderer BarRenderer;
    public Transform BarIndicatorTransform;
    public Transform BarBackTransform;
    public float Percent;

    private void Start()
    {
        if (Bot == null)
            Bot = GetComponentInParent<BotController>();
        if (CameraTransform == null)
            CameraTransform = Camera.main.transform;
        if (BarRenderer == null)
            BarRenderer = GetComponentInChildren<Renderer>();
    }

    void Update()
    {
        if (BarRenderer.isVisible)
        {
            // Health fraction: 4 of 10 gives 0.4, and the back piece gets 0.6, so the two widths
            // add up to 1.
            Percent = (float)Bot.HealthCurrent / Bot.HealthMax;
            BarIndicatorTransform.localScale = new Vector3(Percent, BarIndicatorTransform.localScale.y, BarIndicatorTransform.localScale.z);

            BarBackTransform.localScale = new Vector3(1 - Percent, BarIndicatorTransform.localScale.y, BarIndicatorTransform.localScale.z);
            transform.rotation = CameraTransform.rotation;
        }
    }
}
