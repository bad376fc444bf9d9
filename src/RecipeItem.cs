/*
 * Recipe button whose click shows its recipe in RecipeDetails.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeItem : MonoBehaviour
{
    public CraftingRecipe craftingRecipe;
    public Text text;
    public Button button;

    public void ItemClick()
    {
        RecipeDetails.Instance.ShowRecipe(craftingRecipe);
    }
}
