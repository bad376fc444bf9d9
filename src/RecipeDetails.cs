/*
 * ShowRecipe, reached from RecipeItem clicks, rebuilds one IngredientItem row per ingredient and
 * writes held and needed counts. Held counts come from the backpack panel and are rewritten only
 * by UpdateCount. Craft checks each ingredient against them before passing the recipe to
 * GameController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//The chosen recipe: its ingredients with held counts, and the craft button
public class RecipeDetails : MonoBehaviour
{
    private static RecipeDetails _instance;
    public static RecipeDetails Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RecipeDetails>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Null until ShowRecipe runs; Craft does nothing while it is null.
    /// </summary>
    private CraftingRecipe recipe;
    public Text recipeName;
    public GameObject ingredientItemPrefab;
    public Transform ingredientsGrid;
    public List<IngredientItem> ingredientItems;

    public void ShowRecipe(CraftingRecipe craftingRecipe)
    {
        recipe = craftingRecipe;
        recipeName.text = ItemsSetup.Instance.itemsDictionary[recipe.resultItem].itemName;
        foreach (IngredientItem item in ingredientItems)
        {
            Destroy(item.gameObject);
        }
        // Destroy waits until the frame ends, so the list is cleared now to keep old rows out of
        // UpdateCount.
        ingredientItems.Clear();
        foreach (CraftingIngredient ingredient in recipe.ingredients)
        {
            IngredientItem item = Instantiate(ingredientItemPrefab).GetComponent<IngredientItem>();
            item.ingredient = ingredient;
            item.name = ItemsSetup.Instance.itemsDictionary[ingredient.type].itemName + item.name;
            item.transform.SetParent(ingredientsGrid, false);
            ingredientItems.Add(item);
        }
        UpdateCount();
    }

    static int Held(ItemType type)
    {
        // A type missing from the backpack counts as 0.
        return InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) ? InventoryBackpack.Instance.itemsDictionary[type].count : 0;
    }

    public void UpdateCount()
    {
        foreach (IngredientItem item in ingredientItems)
        {
            // Holding 2 of 3 needed shows 2/3.
            item.text.text = Held(item.ingredient.type) + "/" + item.ingredient.count;
        }
    }

    //Craft button
    public void Craft()
    {
        if (recipe == null)
        {
            return;
        }
        foreach (CraftingIngredient ingredient in recipe.ingredients)
        {
            // Needing 3 while holding 2 stops here, so nothing is crafted.
            if (Held(ingredient.type) < ingredient.count)
            {
                return;
            }
        }
        GameController.Instance.CraftItem(recipe);
    }
}
