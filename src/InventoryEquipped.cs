/*
 * Equipped-item panel that holds one button at a time: AddItem removes every current button, then
 * reparents the incoming one here.
 */
using UnityEngine.EventSystems;

//Shows the equipped item
public class InventoryEquipped : InventoryPanel
{
    private static InventoryEquipped _instance;
    public static InventoryEquipped Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryEquipped>();
            }
            return _instance;
        }
    }

    public override void OnDrop(PointerEventData eventData)
    {
    }

    public override void AddItem(InventoryItem incomingItem)
    {
        // Iterates a copy because each removal takes the button out of items.
        foreach (InventoryItem item in items.ToArray())
        {
            RemoveItem(item);
        }
        AddItemButton(incomingItem);
    }

    public override void RemoveItem(InventoryItem item)
    {
        RemoveItem(item.type);
    }

    /// <summary>
    /// The whole button goes, whatever its count.
    /// </summary>
    public override void RemoveItem(ItemType type)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            DeleteItem(type);
        }
    }
}
