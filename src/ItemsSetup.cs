/*
 * Reads the item table once in Awake and stores one stats object per ItemType, choosing FoodStats
 * or ClothesStats by the use column. Other scripts read it through Instance, itemsDictionary,
 * GetType and GetPrefab. Until Awake has run, the dictionary is empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//Item table from Resources/Data/Items: type, name, use type, showCount, prefab path ("-" for none),
//then food values (healing, energy, fulness, oxygen, water) or clothes values (slot, health, energy, warm, warm coaf)
public class ItemsSetup : MonoBehaviour
{
    private static ItemsSetup _instance;
    public static ItemsSetup Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ItemsSetup>();
            }
            return _instance;
        }
    }

    public Dictionary<ItemType, ItemStats> itemsDictionary = new Dictionary<ItemType, ItemStats>();
    public CraftingRecipe[] recipes;

    void Awake()
    {
        TextAsset data = Resources.Load("Data/Items") as TextAsset;
        foreach (string line in data.text.Split('\n'))
        {
            // Trim drops the carriage return of CRLF files; blank or short lines are skipped.
            string[] f = line.Trim().Split('\t');
            if (f.Length < 5)
            {
                continue;
            }
            // An unknown name throws and ends the load, so later rows are left out.
            ItemUsingType usingType = (ItemUsingType)Enum.Parse(typeof(ItemUsingType), f[2]);
            ItemStats item;
            if (usingType == ItemUsingType.Eat)
            {
                // Eat and Wear rows need ten fields; only five are checked, so a shorter row
                // throws.
                item = new FoodStats { healingAmount = Number(f[5]), energyAmount = Number(f[6]), fulnessAmount = Number(f[7]), oxygenAmount = Number(f[8]), waterAmount = Number(f[9]) };
            }
            else if (usingType == ItemUsingType.Wear)
            {
                item = new ClothesStats { slot = (Slot)Enum.Parse(typeof(Slot), f[5]), AddHealth = Number(f[6]), AddEnergy = Number(f[7]), AddWarm = Number(f[8]), WarmCoaf = Number(f[9]) };
            }
            else
            {
                item = new ItemStats();
            }
            item.type = GetType(f[0]);
            item.itemName = f[1];
            item.usingType = usingType;
            item.showCount = bool.Parse(f[3]);
            // A path that loads nothing also gives null.
            item.prefab = f[4] == "-" ? null : Resources.Load(f[4]) as GameObject;
            item.inventoryItemSprite = new Sprite { name = item.itemName };
            // A later row with the same type replaces the earlier one.
            itemsDictionary[item.type] = item;
        }
    }

    static float Number(string s)
    {
        // Invariant culture, so 0.5 parses the same where the decimal mark is a comma.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    public ItemType GetType(string name)
    {
        return (ItemType)Enum.Parse(typeof(ItemType), name);
    }

    public GameObject GetPrefab(string name)
    {
        return itemsDictionary[GetType(name)].prefab;
    }
}
