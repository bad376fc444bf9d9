/*
 * Controls the fishing rod tip. Hitting water starts the weapon's fish timer, while hitting
 * anything other than the player, or looking too far up or down, cancels the cast.
 */
using UnityEngine;

public class Fishing : MonoBehaviour
{

    public Weapon fishingRodWeapon;
    public Collider tipCollider;
    public Transform camtr;

    float rx;

    public string waterLayerName = "Water";

    void Start()
    {
        if (tipCollider == null)
        {
            tipCollider = GetComponent<Collider>();
        }
        tipCollider.enabled = false;
    }

    void Update()
    {
        rx = camtr.rotation.eulerAngles.x;
        // Euler x lies in 0–360, so 300–345 is looking 15–60 degrees up, and 45–60 is looking
        // down.
        if (rx<345 && rx>300 || rx>45 && rx<60){
            fishingRodWeapon.ReleaseBow ();
			tipCollider.enabled = false;
			fishingRodWeapon.fishIsCaught = false;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Fishing tip triggers with " + other.name);
        if (other.gameObject.layer == LayerMask.NameToLayer(waterLayerName))
        {
            tipCollider.enabled = false;
            // The wait is fishTime plus a random extra of 1 to fishTime; fishTime 5 gives 6 to 10
            // seconds.
            fishingRodWeapon.fishTimer = fishingRodWeapon.fishTime + Random.Range(1f, fishingRodWeapon.fishTime);
        }
        else if(other.tag!="Player")
        {
            tipCollider.enabled = false;
            fishingRodWeapon.fishIsCaught = false;
            fishingRodWeapon.ReleaseBow();

        }
    }
}
