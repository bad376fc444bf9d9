/*
 * Backpack panel that counts items per type. UpdateItemCount sets an existing button's count or
 * creates the button, and RemoveItem takes one unit at a time. When the count runs out, the button
 * is deleted and the player's InventorySize drops by one. Drops and AddItem do nothing here.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InventoryBackpack : InventoryPanel
{
    private static InventoryBackpack _instance;
    public static InventoryBackpack Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryBackpack>();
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
        if (item.parentInventory == this)
        {
            RemoveItem(item.type);
        }
    }

    //Takes one; the last one frees its inventory place
    public override void RemoveItem(ItemType type)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            itemsDictionary[type].count--;
            // Counting down from 1 reaches 0, which deletes the button and frees one place; the
            // check also catches counts that UpdateItemCount set to zero or below.
            if (itemsDictionary[type].count <= 0)
            {
                DeleteItem(type);
                GameController.Instance.playerData.InventorySize--;
            }
        }
    }

    public void UpdateItemCount(ItemType type, int count)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            itemsDictionary[type].count = count;
        }
        else
        {
            CreateItem(itemPrefab, type, count);
        }
    }
}
