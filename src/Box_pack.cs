/*
 * A loot-box inventory panel reached through a lazily found singleton, whose item buttons are
 * built from itemPrefab and ItemsSetup stats. Its drop and add overrides do nothing, so items
 * enter only through the UpdateItemCount overloads. CurrentSize counts distinct stacks against
 * MaxSize, and every removal path decrements it. Every item it shows is tagged with the Loot using
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Box_pack : InventoryPanel
{

	private static Box_pack _instance;

	public int MaxSize;
	public int CurrentSize;
	public bool CanPoot;

	public GameObject itemPrefab;

	public LootItem loot;

	/// <summary>
	/// Looks up the scene instance on first access and again whenever the cached one has been
	/// destroyed.
	/// </summary>
	public static Box_pack Instance {
		get {
			if (_instance == null) 
			{
				_instance=FindObjectOfType<Box_pack>();
			}

			return _instance;
		}
	}

	public override void OnDrop(PointerEventData eventData)
	{
	}

	public override void AddItem(InventoryItem incomingItem)
	{
	}

	public override void RemoveItem(InventoryItem item)
	{
		if(item.parentInventory == this)
		{
			RemoveItem(item.type);
		}
	}

	/// <summary>
	/// Takes one from the stack, and destroys the button only when the last unit goes; for example,
	/// a count of 3 becomes 2.
	/// </summary>
	public override void RemoveItem(ItemType type)
	{
		if(itemsDictionary.ContainsKey(type) == true)
		{
			InventoryItem itemCopy = itemsDictionary[type];
			if (itemCopy.count > 1) {
				itemCopy.count--;
			} else {
				itemsDictionary.Remove(type);
				Destroy (itemCopy.gameObject);
				CurrentSize--;
			}
		}
	}

	/// <summary>
	/// Drops the entire stack whatever its count; wholeStack itself is not read.
	/// </summary>
	public void RemoveItem(ItemType type, bool wholeStack)
	{
		if(itemsDictionary.ContainsKey(type) == true)
		{
			InventoryItem itemCopy = itemsDictionary[type];
			itemsDictionary.Remove(type);
			Destroy(itemCopy.gameObject);
			CurrentSize--;
		}
	}

	void Start () {
	}

	/// <summary>
	/// Builds a button with its icon but does not register it in itemsDictionary or change
	/// CurrentSize.
	/// </summary>
	public InventoryItem InstantiateItem (ItemType type) {
		InventoryItem item = Instantiate (itemPrefab).GetComponent<InventoryItem> ();

		item.type = type;

		ItemStats itemStats = ItemsSetup.Instance.itemsDictionary [type];
		// The prefab's root also carries an Image, so the icon is the first child Image that is
		// not on the root.
		var img = item.GetComponentsInChildren<Image> ().First (child => child.gameObject != item.gameObject);
		img.sprite = itemStats.inventoryItemSprite;


		return item;
	}

	/// <summary>
	/// Sets absolute counts from parallel arrays, skipping Fists entries; new stacks are created
	/// here without checking MaxSize.
	/// </summary>
	public void UpdateItemCount(ItemType[] type, int[] count)
	{
		InventoryItem item;
		for (int i = 0; i < type.Length; i++) {
			if (type [i] != ItemType.Fists) {
				if (itemsDictionary.ContainsKey (type [i])) {
					item = itemsDictionary [type [i]];
					if (count [i] <= 0) {
						itemsDictionary.Remove (type [i]);
						Destroy (item.gameObject);
						CurrentSize--;
					}
					item.count = count [i];
				} else {
					CurrentSize++;
					item = Instantiate (itemPrefab).GetComponent<InventoryItem> ();
					item.type = type [i];
					ItemStats itemStats = ItemsSetup.Instance.itemsDictionary [type [i]];

					item.count = count [i];
					item.showCount = itemStats.showCount;
					item.name = itemStats.itemName + item.name;
					Image img = item.GetComponentsInChildren<Image> ().First (child => child.gameObject != item.gameObject);
					img.sprite = itemStats.inventoryItemSprite;
					item.itemStats = itemStats;
					AddItemButton (item);
				}
				item.usingType = ItemUsingType.Loot;
			}
		}
	}

	/// <summary>
	/// Unlike the array overload, count is added to an existing stack; a new stack is made only
	/// while a slot is free, and CanPoot records whether it was accepted.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count)
	{
		InventoryItem item = new InventoryItem ();
		if(itemsDictionary.ContainsKey(type) == true)
		{
			item = itemsDictionary[type];
			if (count <= 0) {
				itemsDictionary.Remove (type);
				Destroy (item.gameObject);
				CurrentSize--;
			}
			item.count+=count;
		}else if(CurrentSize<MaxSize){
			CurrentSize++;
			CanPoot = true;
			item = Instantiate (itemPrefab).GetComponent<InventoryItem> ();
			item.type = type;
			ItemStats itemStats = ItemsSetup.Instance.itemsDictionary [type];

			item.count = count;
			item.showCount = itemStats.showCount;
			item.name = itemStats.itemName + item.name;
			Image img = item.GetComponentsInChildren<Image> ().First (child => child.gameObject != item.gameObject);
			img.sprite = itemStats.inventoryItemSprite;
			item.itemStats = itemStats;
			AddItemButton (item);
		}else{
			CanPoot = false;
		}
		item.usingType = ItemUsingType.Loot;
	}
}
