/*
 * Playing-panel copy of the backpack counts, driven only through UpdateItemCount. A positive count
 * updates the button or creates it from itemPrefab, and zero or less removes it. Drops and AddItem
 * are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//The backpack's items on the playing panel
public class InventoryHotPanel : InventoryPanel
{
    private static InventoryHotPanel _instance;
    public static InventoryHotPanel Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryHotPanel>();
            }
            return _instance;
        }
    }

    public GameObject itemPrefab;

    public override void OnDrop(PointerEventData eventData)
    {
    }

    public override void AddItem(InventoryItem incomingItem)
    {
    }

    public override void RemoveItem(InventoryItem item)
    {
        // Any button of this type goes, whichever panel the given item belongs to.
        RemoveItem(item.type);
    }

    public override void RemoveItem(ItemType type)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            DeleteItem(type);
        }
    }

    public void UpdateItemCount(ItemType type, int count)
    {
        // UpdateItemCount(type, 0) deletes the button, where the backpack would keep one showing
        // 0.
        if (count <= 0)
        {
            RemoveItem(type);
        }
        else if (itemsDictionary.ContainsKey(type))
        {
            itemsDictionary[type].count = count;
        }
        else
        {
            CreateItem(itemPrefab, type, count);
        }
    }
}
