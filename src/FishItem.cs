/*
 * Destroys its object after destroyTimer seconds of unpaused time.
 */
using UnityEngine;

public class FishItem : MonoBehaviour
{

    public float destroyTimer = 10;

    void Update()
    {
        // The check comes before the decrement, so removal happens the frame after the timer
        // reaches zero.
        if (destroyTimer <= 0)
        {
            Destroy(gameObject);
        }

        if (Time.timeScale > 0)
        {
            destroyTimer -= Time.deltaTime;
        }
    }

}
