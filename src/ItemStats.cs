/*
 * Plain item data filled by ItemsSetup: the base fields for every row, with FoodStats used for Eat
 * rows and ClothesStats for Wear rows.
 */
using UnityEngine;

public class ItemStats
{
    public string itemName;
    public ItemType type;
    public GameObject prefab;
    public Sprite inventoryItemSprite;
    public bool showCount;
    public ItemUsingType usingType;
}

public class FoodStats : ItemStats
{
    public float healingAmount;
    public float energyAmount;
    public float fulnessAmount;
    public float oxygenAmount;
    public float waterAmount;
}

public class ClothesStats : ItemStats
{
    public Slot slot;
    public float AddHealth;
    public float AddEnergy;
    public float AddWarm;
    public float WarmCoaf;
}
