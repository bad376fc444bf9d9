/*
 * Switches audio when this trigger touches a Water-tagged collider. Entering mutes this object's
 * own AudioSource and sets WaterAudioSource to 0.45; exiting does the reverse.
 */
using UnityEngine;

public class WaterSound : MonoBehaviour
{
    public AudioSource WaterAudioSource;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Water"))
        {
            GetComponent<AudioSource>().volume = 0.0f;
            WaterAudioSource.volume = 0.45f;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("Water"))
        {
            GetComponent<AudioSource>().volume = 0.45f;
            WaterAudioSource.volume = 0.0f;
        }
    }
}
