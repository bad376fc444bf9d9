/*
 * Serializable recipe data: the result item and count, a recipe category, and an array of
 * ingredient type-count pairs. TreeController also reads the ingredients as a loot table.
 */
using System;

[Serializable]
public class CraftingIngredient
{
    public int count;
    
    public ItemType type;
}

[Serializable]
public class CraftingRecipe
{
    public int resultItemCount = 1;
    
    public ItemType resultItem;
    
    public RecipeList recipeList;

    public CraftingIngredient[] ingredients;
}
