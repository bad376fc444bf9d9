/*
 * Serializable record for one item type. It holds the item's class, use type, equipment slot,
 * sprite, world and equipment prefabs, sound, colour and crafting recipe.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemDataBaseItem
{
    public int description = -1;
    
    public string descriptionStatic;
    
    public int statValue;
    
    public Sprite image;
    
    public GameObject prefab;
    
    public GameObject equipmentPrefab;
    
    public ItemType type;
    
    public ItemClass _class;
    
    /// <summary>
    /// The NotSet default of -1 tells an unconfigured item apart from one set to None.
    /// </summary>
    public ItemUsingType itemUsingType = ItemUsingType.NotSet;
    
    public Slot slot;
    
    public AudioClip audioClip;
    
    public Color color;
    
    public CraftingRecipe recipe;
    
    /// <summary>
    /// Defaults to (24, -24) unless it is set per item.
    /// </summary>
    public Vector2 itemLocationInEquipmentWindow = new Vector2(24f, -24f);
}
