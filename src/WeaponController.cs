/*
 * Switches the active weapon by item type, starts an attack, and closes the inventory back to
 * play. Swing reads currentWeaponId and currentWeaponType, which ChangeWeaponTo sets together.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    public Weapon[] weapons;
    public int currentWeaponId;
    public ItemType currentWeaponType;
    public Collider meleeTrigger;
    public GameObject playingPanel;
    public GameObject BoxPanel;

    public void ChangeWeaponTo(ItemType type)
    {
        for (int i = 0; i < weapons.Length; i++)
        {
            // The loop goes on after a match, so when types repeat the last match wins; no match
            // changes nothing.
            if (weapons[i].type == type)
            {
                weapons[currentWeaponId].gameObject.SetActive(false);
                currentWeaponId = i;
                currentWeaponType = type;
                weapons[i].gameObject.SetActive(true);
            }
        }
    }

    //Attack button
    public void Swing()
    {
        Weapon weapon = weapons[currentWeaponId];
        // The fishing pole enables its tip collider, and other weapons enable the shared melee
        // trigger. Neither is turned off here.
        if (currentWeaponType == ItemType.FishingPole)
        {
            weapon.GetComponentInChildren<Fishing>().tipCollider.enabled = true;
        }
        else
        {
            meleeTrigger.enabled = true;
            weapon.swingDone = false;
        }
    }

    public void CloseInventory()
    {
        if (BoxPanel.activeSelf)
        {
            GameController.Instance.poot2backpack();
        }
        GameController.Instance.inventorypanel.SetActive(false);
        BoxPanel.SetActive(false);
        playingPanel.SetActive(true);
        GameController.Instance.SetPause(false);
    }
}
