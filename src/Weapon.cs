using UnityEngine;

public class Weapon : MonoBehaviour
{
    public ItemType type;
    public int damage = 2;
    public bool swingDone = true;

    //fishing rod: seconds to a bite
    public float fishTime = 3;
    public float fishTimer;
    public bool fishIsCaught;

    void Update()
    {
        if (fishTimer > 0)
        {
            fishTimer -= Time.deltaTime;
            if (fishTimer <= 0)
            {
                fishIsCaught = true;
            }
        }
    }

    //Pulls the rod in: a caught fish goes to the backpack
    public void ReleaseBow()
    {
        fishTimer = 0;
        if (fishIsCaught)
        {
            fishIsCaught = false;
            GameController.Instance.LootTheItem(ItemType.Fish);
        }
    }
}
