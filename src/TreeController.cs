/*
 * A choppable resource node. ChangeHealth is the entry point. A water node gives loot on every
 * call; any other node loses health, shows the GameController resource bar and plays a chop sound.
 * When health reaches 0, DestroyTree grants loot, scores and the same amount of XP, then either
 * refills the node or destroys it. TakeLoot gives every ingredient of loot, or one random
 * ingredient when isRandom is set. Start fills health and tags the object "Tree", the tag
 * WeaponTrigger checks for.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreeController : MonoBehaviour
{
    public bool isWater = false;

    public bool isRandom = false;

    public bool isNonDestroyed = false;

    public int treeHealth;

    public int treeHealthMax = 5;

    //Scores to destroy
    public int scores = 10;

    public CraftingRecipe loot;

    //Visual

    public AudioSource chopSound;

    private Vector3 position;

    void Start()
    {
        treeHealth = treeHealthMax;
        gameObject.tag = "Tree";
    }

    public void ChangeHealth(int amount)
    {
        if (isWater)
        {

            TakeLoot();

        }
        else
        {
            // amount is negative for damage. With treeHealthMax 5, five ChangeHealth(-1) calls
            // bring health to 0 and destroy the node.
            treeHealth += amount;
            if (treeHealth == 0)
            {
                DestroyTree();
            }

            GameController.Instance.healthBarForResources.ActivateBar(this);

            if (chopSound != null)
            {

                chopSound.Play();
            }
            else
            {

                // Without chopSound, the first loot ingredient picks the sound: Wood plays the
                // wood chop and anything else plays the stone chop. The loot therefore needs at
                // least one ingredient.
                if (loot.ingredients[0].type == ItemType.Wood)
                {
              
                    GameController.Instance.SoundChopWood.Play();
                }
                else
                {
              
                    GameController.Instance.SoundChopStone.Play();
                }
            }
        }
    }

    //Destroy tree. take loot
    private void DestroyTree()
    {
        TakeLoot();

        GameController.Instance.scores += scores;
        GameController.Instance.PlayerXPAdd(scores);


        if (isNonDestroyed)
        {
            // Nodes that are never destroyed refill to full health, so they can be harvested again
            // and again.
            treeHealth = treeHealthMax;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    private void TakeLoot()
    {



        if (isRandom == false)
        {
            for (int i = 0; i < loot.ingredients.Length; i++)
            {

                GameController.Instance.LootTheItem(loot.ingredients[i].type, loot.ingredients[i].count);
            }

        }
        else
        {

            // Random.Range on ints excludes the upper bound, so i always falls between 0 and
            // Length-1.
            int i = Random.Range(0, loot.ingredients.Length);
            GameController.Instance.LootTheItem(loot.ingredients[i].type, loot.ingredients[i].count);
        }


    }

}
