/*
 * One ingredient row: RecipeDetails fills its text with the held and needed counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngredientItem : MonoBehaviour
{
    public CraftingIngredient ingredient;
    public Text text;
}
