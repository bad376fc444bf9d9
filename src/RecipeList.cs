/// <summary>
/// Список рецептов
/// </summary>
public enum RecipeList
{
    /// <summary>
    /// Categories that CraftingRecipe.recipeList uses to group recipes.
    /// </summary>
    Main = 0,
    Weapons = 1,
    Foods = 2,
    Chemistry = 3,
    Buildings = 4
}
