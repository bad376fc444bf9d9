/*
 * Writes an item's display name into the Text on the same object. The type comes from an
 * InventoryItem or from an IngredientItem's ingredient, depending on isInventory. Update fetches
 * the Text and runs the lookup again every frame, so the label follows any type change on the
 * linked item.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemNameRes : MonoBehaviour {
    public InventoryItem inv;
    public IngredientItem ing;
    public bool isInventory;
    Text txt;
    ItemType it;
    /// <summary>
    /// UpdateName needs txt to be assigned first, and Update does this before calling it.
    /// </summary>
    public void UpdateName()
    {
        // isInventory picks the source: inv.type when true, ing.ingredient.type otherwise, so only
        // the matching reference has to be set.
        if (isInventory)
        {
            it = inv.type;
        }
        else
        {
            it = ing.ingredient.type;
        }
        // Labels come from this switch, not from ItemsSetup stats, and can differ from the enum
        // names.
        switch (it)
        {
            // Fists shows no label, the same as any type not listed here.
            case ItemType.Fists:
                txt.text = string.Empty; break;
            case ItemType.PickAxe:
                txt.text = "Pick Axe"; break;
            case ItemType.Knife:
                txt.text = "Knife"; break;
            case ItemType.Axe:
                txt.text = "Axe"; break;
            // Club is shown as "Stone Axe".
            case ItemType.Club:
                txt.text = "Stone Axe"; break;
            case ItemType.Sword:
                txt.text = "Sword"; break;
            case ItemType.Bow:
                txt.text = "Bow"; break;
            case ItemType.Arrow:
                txt.text = "Arrow"; break;
            case ItemType.FishingPole:
                txt.text = "Fishing Pole"; break;
            case ItemType.FirstAidAdd:
                txt.text = "First AID"; break;
            case ItemType.Fish:
                txt.text = "Fish"; break;
            case ItemType.Meat:
                txt.text = "Meat"; break;
            // FriedMeat uses the label "Meat", so it reads the same as Meat.
            case ItemType.FriedMeat:
                txt.text = "Meat"; break;
            case ItemType.HealPotion:
                txt.text = "Heal Potion"; break;
            case ItemType.Wood:
                txt.text = "Wood"; break;
            case ItemType.Stone:
                txt.text = "Stone"; break;
            case ItemType.Iron:
                txt.text = "Iron"; break;
            case ItemType.Flower:
                txt.text = "Flower"; break;
            // Bottle is shown as "Water".
            case ItemType.Bottle:
                txt.text = "Water"; break;
            case ItemType.Campfire:
                txt.text = "Campfire"; break;
            case ItemType.Flint:
                txt.text = "Flint"; break;
            case ItemType.Charcoal:
                txt.text = "Charcoal"; break;
            // The three seed types show only the plant name.
            case ItemType.SunflowerSeed:
                txt.text = "Sunflower"; break;
            case ItemType.CornSeed:
                txt.text = "Corn"; break;
            case ItemType.CarrotSeed:
                txt.text = "Carrot"; break;
            case ItemType.Oil:
                txt.text = "Oil"; break;
            case ItemType.AnimalSkin:
                txt.text = "Animal Skin"; break;
            case ItemType.Fiber:
                txt.text = "Fiber"; break;
            // BWallWD and BWallWW show "Door" and "Window"; the other B types show their piece
            // name.
            case ItemType.BFloor:
                txt.text = "Floor"; break;
            case ItemType.BRoof:
                txt.text = "Roof"; break;
            case ItemType.BWall:
                txt.text = "Wall"; break;
            case ItemType.BWallWD:
                txt.text = "Door"; break;
            case ItemType.BWallWW:
               txt.text = "Window"; break;
            case ItemType.BTable:
                txt.text = "Big Table"; break;
            case ItemType.BTableM:
                txt.text = "Table"; break;
            case ItemType.BTableS:
                txt.text = "Small Table"; break;
            case ItemType.BStair:
                txt.text = "Stair"; break;
            case ItemType.BBed:
                txt.text = "Bed"; break;
            case ItemType.BBox:
                txt.text = "Box"; break;
            case ItemType.BTableA:
                txt.text = "ChemistryTable"; break;
            case ItemType.BTableW:
                txt.text = "WeaponTable"; break;
            case ItemType.BTableB:
                txt.text = "WorkShop"; break;
            case ItemType.BTorch:
                txt.text = "Torch"; break;
            case ItemType.BMetalTrap:
                txt.text = "MetalTrap"; break;
            case ItemType.Grass:
                txt.text = "Grass"; break;
            // Any type not listed clears the label.
            default:
                txt.text = string.Empty; break;

        }
    }
    /// <summary>
    /// The Text is fetched every frame before the update, so UpdateName never runs with txt unset
    /// while this component is enabled.
    /// </summary>
    void Update() {
        txt = GetComponent<Text>();
        UpdateName();
    }
}
