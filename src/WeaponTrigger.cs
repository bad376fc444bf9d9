/*
 * Detects melee hits for the weapon's trigger collider. When it touches an Animal, the current
 * weapon deals random damage to that animal's BotController. When it touches a Tree, the listed
 * tools damage the TreeController. Either kind of hit disables the melee trigger and marks the
 * current weapon's swing as done, so the rest of that swing registers no further hits.
 */
using UnityEngine;

public class WeaponTrigger : MonoBehaviour
{
    public WeaponController weaponController;

    private void Start()
    {
        if (weaponController == null)
        {
           // Falls back to a WeaponController on this object or one of its parents.
           weaponController = GetComponentInParent<WeaponController>();  
        }
    }

    private void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        //animals
        if(other.tag =="Animal")
        {
      
            // The trigger is turned off before the damage is applied, so overlapping animal
            // colliders in the same swing are not hit again.
            weaponController.meleeTrigger.enabled = false;

            BotController bc = other.GetComponent<BotController>();

            if (bc != null)
            {
              
                // Random.Range on ints excludes its maximum. A damage of 10 gives 5 to 9, and a
                // damage of 1 gives 0.
                int damage = Random.Range(weaponController.weapons[weaponController.currentWeaponId].damage / 2, weaponController.weapons[weaponController.currentWeaponId].damage);
                bc.GetHit(damage);
            }

           weaponController.meleeTrigger.enabled = false;
           weaponController.weapons[weaponController.currentWeaponId].swingDone = true;
        }

        //trees
        if (other.tag == "Tree") 
        {

            //Weapon Tools
            if (weaponController.currentWeaponType == ItemType.Fists || weaponController.currentWeaponType == ItemType.PickAxe || weaponController.currentWeaponType == ItemType.Axe || weaponController.currentWeaponType == ItemType.Knife || weaponController.currentWeaponType == ItemType.Sword)
            {              
                // Searches parents too, so a collider on a child object still finds the controller
                // on its root.
                TreeController tc = other.GetComponentInParent<TreeController>();

                //Fists are powerfull against water only
                if (tc != null)
                {

                    // A normal node takes one point from any listed tool, fists included. A water
                    // node takes a hit only from fists, and each such hit gives loot straight
                    // away.
                    if (!tc.isWater)
                    {

                        tc.ChangeHealth(-1);
                    }else
                    {
                        if (weaponController.currentWeaponType == ItemType.Fists )
                        {
                            tc.ChangeHealth(-1);
                        }
                    }

             
                    //Tool weapon damage is greater in geath then fists
                    if (weaponController.currentWeaponType == ItemType.PickAxe || weaponController.currentWeaponType == ItemType.Axe || weaponController.currentWeaponType == ItemType.Knife || weaponController.currentWeaponType == ItemType.Sword)
                    {

                        // Tools other than fists apply a second point to normal nodes, so they
                        // remove 2 per hit. A node with 5 health falls in 3 tool hits but needs 5
                        // fist hits.
                        if (!tc.isWater)
                        {

                            tc.ChangeHealth(-1);
                        }
                    }

                }

                // Only weapon types in the tool list reach this line. A Club or Spear touching a
                // tree leaves the trigger enabled.
                weaponController.meleeTrigger.enabled = false;
                weaponController.weapons[weaponController.currentWeaponId].swingDone = true;     
            }
        }     
    }
}
