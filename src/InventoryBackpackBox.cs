/*
 * Keeps a box panel whose stacks live in the inherited itemsDictionary, keyed by ItemType, with
 * each entry a spawned item prefab holding a count. UpdateItemCount(type, count) adds to a stack
 * or makes a new one while the player's inventory has room, sets GameController.canloot, and
 * passes the new total to InventoryBackpack. UpdateItemCount(type, count, true) assigns counts
 * with no size check and no backpack call. GatherAllitem and UpdateItemsCount use that overload to
 * copy backpack stacks or playerData.counterGathered into the box. Removal takes one unit and
 * destroys the object with the last one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InventoryBackpackBox : InventoryPanel
{
    private static InventoryBackpackBox _instance;
    /// <summary>
    /// Found with FindObjectOfType on first access and cached; it is searched for again only while
    /// the cached reference is null, such as after the object is destroyed.
    /// </summary>
    public static InventoryBackpackBox Instance
    { //singleton
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<InventoryBackpackBox>();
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

    /// <summary>
    /// Items that belong to another panel are ignored, so only this box's stacks change.
    /// </summary>
    public override void RemoveItem(InventoryItem item)
    {
        if (item.parentInventory == this)
        {
            RemoveItem(item.type);
        }
    }

    public override void RemoveItem(ItemType type)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            var invItem = itemsDictionary[type];
            // A stack of 3 becomes 2 and stays; only a stack of 1 is removed from the dictionary
            // and its object destroyed.
            if (invItem.count > 1)
            {
                invItem.count--;
                return;
            }
            itemsDictionary.Remove(type);
            Destroy(invItem.gameObject);
        }
    }
    /// <summary>
    /// Removes the entry and destroys its object whatever the stack's count is.
    /// </summary>
    public void RemoveItem(ItemType type, bool wholeStack)
    {
        if (itemsDictionary.ContainsKey(type))
        {
            var invItem = itemsDictionary[type];
            itemsDictionary.Remove(type);
            Destroy(invItem.gameObject);
        }
    }

    /// <summary>
    /// Builds a prefab instance for the type and sets its icon from ItemsSetup stats, but does not
    /// put it in itemsDictionary or add a button. The icon is the first Image below the root,
    /// skipping the root's own Image; First throws if there is none.
    /// </summary>
    public InventoryItem InstantiateItem(ItemType type)
    {
        var item = Instantiate(itemPrefab).GetComponent<InventoryItem>();
        item.type = type;
        var stats = ItemsSetup.Instance.itemsDictionary[type];
        var icon = item.GetComponentsInChildren<Image>().First(img => img.gameObject != item.gameObject);
        icon.sprite = stats.inventoryItemSprite;
        return item;

    }

    public void UpdateItemCount(ItemType type, int count)
    {
        InventoryItem invItem;
        // For an existing stack the count is added, so 3 plus 2 gives 5.
        if (itemsDictionary.ContainsKey(type))
        {
            invItem = itemsDictionary[type];
            if (count <= 0)
            {
                itemsDictionary.Remove(type);
                Destroy(invItem.gameObject);
            }
            invItem.count += count;
            GameController.Instance.canloot = true;
            
        }
        else if (GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize)
        {
            GameController.Instance.playerData.InventorySize ++;
            invItem = Instantiate(itemPrefab).GetComponent<InventoryItem>();
            invItem.type = type;
            var stats = ItemsSetup.Instance.itemsDictionary[type];
            invItem.count = count;
            invItem.showCount = stats.showCount;
            invItem.name = stats.itemName + invItem.gameObject.name;
            var icon = invItem.GetComponentsInChildren<Image>().First(img => img.gameObject != invItem.gameObject);
            icon.sprite = stats.inventoryItemSprite;
            invItem.itemStats = stats;
            AddItemButton(invItem);
            GameController.Instance.canloot = true;
        }
        else
        {
            // With no room, canloot is cleared and nothing is passed to the backpack.
            GameController.Instance.canloot = false;
            invItem = new InventoryItem();
        }
        if (GameController.Instance.canloot )
        {

            // The backpack gets the box stack's total after the change, not the amount just added.
            InventoryBackpack.Instance.UpdateItemCount(type, invItem.count);
            
            invItem.usingType = ItemUsingType.Poot;
        }
    }
    /// <summary>
    /// Unlike the two-argument overload, this assigns the count instead of adding it, checks no
    /// size limit, leaves canloot alone and does not call the backpack.
    /// </summary>
    public void UpdateItemCount(ItemType type, int count, bool setCount)
    {
        InventoryItem invItem;
        if (itemsDictionary.ContainsKey(type))
        {
            invItem = itemsDictionary[type];
            if (count <=0)
            {
                itemsDictionary.Remove(type);
                Destroy(invItem.gameObject);
            }
            invItem.count = count;

        }

        else
        {
            invItem = Instantiate(itemPrefab).GetComponent<InventoryItem>();
            invItem.type = type;
            var stats = ItemsSetup.Instance.itemsDictionary[type];
            invItem.count = count;
            invItem.showCount = stats.showCount;
            invItem.name = stats.itemName + invItem.gameObject.name;
            var icon = invItem.GetComponentsInChildren<Image>().First(img => img.gameObject != invItem.gameObject);
            icon.sprite = stats.inventoryItemSprite;
            invItem.itemStats = stats;
            AddItemButton(invItem);
        }
        invItem.usingType = ItemUsingType.Poot;
    }
    public void GatherAllitem()
    {
        // Each backpack stack's count is copied into the box as an absolute value.
        foreach (ItemType i in InventoryBackpack.Instance.itemsDictionary.Keys)
        {
            if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(i))
            {
                UpdateItemCount(i, InventoryBackpack.Instance.itemsDictionary[i].count,true);
            }

        }
    }

    /// <summary>
    /// Brings stacks in line with playerData.counterGathered, where index i stands for (ItemType)i.
    /// </summary>
    public void UpdateItemsCount()
    {
        var countTypes = GameController.Instance.playerData.counterGathered.Count;
        var fullItemsList = new List<ItemType>();
        for (int i = 0; i < countTypes; i++)
        {
            if (GameController.Instance.playerData.counterGathered[i] > 0)
            {
                fullItemsList.Add((ItemType)(i));
            }
        }
        var existItemTypes = items.Select(ii => ii.type).ToList();
        var diffTypes = fullItemsList.Except(existItemTypes).ToList();

        // Example: counterGathered {0, 4, 0, 2} with the box holding only type 1 at count 3 gives
        // diffCountTypes {1} and diffTypes {3}, so type 1 is set to 4 and a type 3 stack of 2 is
        // created.
        var diffCountTypes = items.Where(ii => GameController.Instance.playerData.counterGathered[(int)ii.type] != ii.count).Select(ii => ii.type).ToList();

        // merge
        diffCountTypes.AddRange(diffTypes);

        foreach (var typeToUpd in diffCountTypes)
        {
            var count = GameController.Instance.playerData.counterGathered[(int)typeToUpd];
            UpdateItemCount(typeToUpd, count, true);
        }
    }
}
