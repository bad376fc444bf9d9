/*
 * Fills a grid with one RecipeItem for each ItemsSetup recipe in the selected recipe list. It then
 * selects the first entry and colours each button by whether the backpack holds every ingredient.
 * OnEnable builds the list for playerData.recList, and changeReclist builds it for a list given by
 * name; both destroy the old entries first. Nothing in this class sets isInitialized, so after
 * Awake every call rebuilds the list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gathering and showing all of recipes in game.
/// </summary>
public class RecipesWindow : MonoBehaviour
{
    private static RecipesWindow _instance;
    public static RecipesWindow Instance { //singleton
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<RecipesWindow>();
            }
            return _instance;
        }
    }

    public GameObject recipeItemPrefab;
    public Transform recipesGridTrf;
    public Color activeColor = Color.white;
    public Color inactiveColor = Color.gray;
    public List<RecipeItem> recipeItems;

    /// <summary>
    /// Awake runs before the first OnEnable on an active object, so isStarted is already true when
    /// the first build is tried.
    /// </summary>
    private bool isStarted;
    private bool isInitialized;
    public Sprite ActiveSprite;
    public Sprite inActiveSprite;
    public PlayerData pdata;

    private void Awake()
    {
        isStarted = true;
    }

    /// <summary>
    /// GetComponentsInChildren with no arguments returns only active components, and Destroy takes
    /// effect at the end of the frame, so old entries still exist while new ones are added.
    /// </summary>
    public void DeleteChildrens(Transform tr)
    {
        var objs = tr.GetComponentsInChildren<RecipeItem > ();
        for (int i = 0; i < objs.Length; ++i)
        {
            Destroy(objs[i].gameObject);
        }
    }

    private void OnEnable()
    {

        DeleteChildrens(recipesGridTrf);
        if (!isInitialized && isStarted)

        {
            recipeItems = new List<RecipeItem>();
            foreach (var recipe in ItemsSetup.Instance.recipes)
            {
                // Only recipes whose list matches the player's current one are shown.
                if (recipe.recipeList == GameController.Instance.playerData.recList)
                {
                    var ri = Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
                    ri.craftingRecipe = recipe;
                    ri.transform.SetParent(recipesGridTrf, false);
                    // The entry's label and object name come from the result item's name in
                    // ItemsSetup; a result type missing from itemsDictionary throws.
                    ri.text.text = ItemsSetup.Instance.itemsDictionary[recipe.resultItem].itemName;
                    ri.name = ri.text.text + ri.name;
                    recipeItems.Add(ri);
                }
            }
        }

        if (recipeItems != null && recipeItems.Count > 0)
        {
            // Selects the first entry through its own click handler.
            recipeItems.First().ItemClick();
        }

        UpdateAvailability();
    }
    public void changeReclist(string recipetype)
    {
        DeleteChildrens(recipesGridTrf);
        if (!isInitialized && isStarted)

        {
            
            recipeItems = new List<RecipeItem>();
            foreach (var recipe in ItemsSetup.Instance.recipes)
            {
                // The list is matched by its ToString text, so recipetype must equal that text
                // exactly, including case.
                if (recipe.recipeList.ToString() == recipetype)
                {
                    var ri = Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
                    ri.craftingRecipe = recipe;
                    ri.transform.SetParent(recipesGridTrf, false);
                    ri.text.text = ItemsSetup.Instance.itemsDictionary[recipe.resultItem].itemName;
                    ri.name = ri.text.text + ri.name;
                    recipeItems.Add(ri);
                }
            }
        }

        if (recipeItems != null && recipeItems.Count > 0)
        {
            recipeItems.First().ItemClick();
        }

        UpdateAvailability();
    }
    /// <summary>
    /// Recolours every entry, so recipeItems must already be built by OnEnable or changeReclist.
    /// </summary>
    public void UpdateAvailability()
    {
        foreach (var rItem in recipeItems)
        {
            bool result = true;
            foreach (var ingredient in rItem.craftingRecipe.ingredients)
            {
                // A recipe is available only if every ingredient is in the backpack in at least
                // the needed amount. Needing 3 Wood with 2 held marks it inactive, and a recipe
                // with no ingredients stays active.
                if (!InventoryBackpack.Instance.itemsDictionary.ContainsKey(ingredient.type) ||
                    ingredient.count > InventoryBackpack.Instance.itemsDictionary[ingredient.type].count)
                {
                    result = false;
                    break;
                }
            }
            var colors = rItem.button.colors;
            colors.normalColor = result ? activeColor : inactiveColor;
            // The highlighted colour is given the same value, so hovering shows the same state
            // colour.
            colors.highlightedColor = colors.normalColor;
            rItem.button.colors = colors;

        }
    }
}
