/*
 * One inventory button: Update writes its count to the label. A click acts by usingType, either
 * through GameController or, for Loot and Poot, by moving one unit between the backpack-box panel
 * and Box_pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    public ItemType type;
    public int count;
    public bool showCount = true;
    public InventoryPanel parentInventory;
    public ItemUsingType usingType;
    public ItemStats itemStats;

    void Update()
    {
        // Looks up the first Text in itself or its children every frame; with showCount false the
        // label is empty.
        GetComponentInChildren<Text>().text = showCount ? count.ToString() : string.Empty;
    }

    public void ItemClick()
    {
        GameController gc = GameController.Instance;
        switch (usingType)
        {
            case ItemUsingType.Eat:
                gc.Eat(type);
                break;
            case ItemUsingType.Equip:
                gc.Equip(type);
                break;
            case ItemUsingType.Wear:
                gc.Wear(type);
                break;
            case ItemUsingType.Use:
                gc.UseItem((int)type);
                break;
            case ItemUsingType.Loot: //from the box into the backpack
                // This runs before the canloot check, so it happens even when looting is refused.
                InventoryBackpackBox.Instance.UpdateItemCount(type, 1);
                if (gc.canloot)
                {
                    Box_pack.Instance.RemoveItem(type);
                    // The backpack must already hold this type, or the lookup throws.
                    InventoryHotPanel.Instance.UpdateItemCount(type, InventoryBackpack.Instance.itemsDictionary[type].count);
                }
                break;
            case ItemUsingType.Poot: //from the backpack into the box
                // Read before the box is updated, so it tells whether the type was in the box
                // before this click.
                bool inBox = Box_pack.Instance.itemsDictionary.ContainsKey(type);
                Box_pack.Instance.UpdateItemCount(type, 1);
                if (inBox || Box_pack.Instance.CanPoot)
                {
                    InventoryBackpackBox.Instance.RemoveItem(type);
                    gc.ConsumeItem(type);
                }
                break;
        }
    }
}
