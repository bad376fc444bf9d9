/*
 * Serializable recipe data: the result item and count, a recipe category, and an array of
 * ingredient type-count pairs. TreeController also reads the ingredients as a loot table.
 */
using System;

[Serializable]
public class CraftingRecipe
{
    [Serializable]
    public class Ingredient
    {
        public int count;
        
        public ItemType type;
    }

    public int resultItemCount = 1;
    
    public ItemType resultItem;
    
    public RecipeList recipeList;

    public Ingredient[] ingredients;
}
