/*
 * Base of the inventory panels: each item button is kept both in a dictionary by type and in a
 * list, and sits under the grid. AddItemButton and DeleteItem keep the two collections in step.
 * CreateItem builds a button from a prefab and ItemsSetup's stats before adding it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class InventoryPanel : MonoBehaviour
{
    public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();
    public List<InventoryItem> items = new List<InventoryItem>();
    public GridLayoutGroup gridLayoutGroup;

    public abstract void OnDrop(PointerEventData eventData);

    public abstract void AddItem(InventoryItem incomingItem);

    public abstract void RemoveItem(InventoryItem item);

    public abstract void RemoveItem(ItemType type);

    public void AddItemButton(InventoryItem item)
    {
        // False makes the button follow the grid's layout instead of keeping its world position.
        item.transform.SetParent(gridLayoutGroup.transform, false);
        item.parentInventory = this;
        // A second button of the same type replaces the dictionary entry, while the list keeps
        // both.
        itemsDictionary[item.type] = item;
        items.Add(item);
    }

    //New item from a prefab, named and iconed as Box_pack does
    protected InventoryItem CreateItem(GameObject itemPrefab, ItemType type, int count)
    {
        InventoryItem item = Instantiate(itemPrefab).GetComponent<InventoryItem>();
        ItemStats itemStats = ItemsSetup.Instance.itemsDictionary[type];
        item.type = type;
        item.count = count;
        item.showCount = itemStats.showCount;
        // A stats name of Axe on a clone named Slot(Clone) gives AxeSlot(Clone).
        item.name = itemStats.itemName + item.name;
        item.itemStats = itemStats;
        item.usingType = itemStats.usingType;
        foreach (Image img in item.GetComponentsInChildren<Image>())
        {
            // Only child images get the item sprite; the button's own image stays as it is.
            if (img.gameObject != item.gameObject)
            {
                img.sprite = itemStats.inventoryItemSprite;
            }
        }
        AddItemButton(item);
        return item;
    }

    protected void DeleteItem(ItemType type)
    {
        InventoryItem item = itemsDictionary[type];
        itemsDictionary.Remove(type);
        items.Remove(item);
        Destroy(item.gameObject);
    }
}
