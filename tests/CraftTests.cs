/*
 * Tests crafting, eating, equipping, wearing and cooking inside the running game scene. Each test
 * starts a fresh game with Play.Started, gives items with LootTheItem, drives the UI through
 * Play.Run command strings and reads backpack counts through Play.Held. Recipe data comes from
 * ItemsSetup.Instance. The recipe window is read through RecipesWindow.Instance and through the
 * paths of cloned UI items, so these tests depend on the scene's object names and on clone naming
 * such as "AxeRecipeItem(Clone)".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CraftTests
{
    [Fact]
    public void RecipesLoadWithTheirCategories()
    {
        Play.Started();
        CraftingRecipe[] recipes = ItemsSetup.Instance.recipes;
        // The scene's recipe table is expected to hold exactly 33 entries, so adding or removing a
        // recipe changes this expectation.
        Assert.Equal(33, recipes.Length);
        CraftingRecipe knife = recipes.Single(r => r.resultItem == ItemType.Knife);
        Assert.Equal(RecipeList.Weapons, knife.recipeList);
        // Ingredients are compared in order as "type count" strings, so the knife must list one
        // stone before one stick.
        Assert.Equal(new[] { "Stone 1", "Stick 1" }, knife.ingredients.Select(i => i.type + " " + i.count));
        CraftingRecipe rope = recipes.Single(r => r.resultItem == ItemType.Rope);
        Assert.Equal(RecipeList.Main, rope.recipeList);
        // Only the number of ingredient kinds is pinned for rope: exactly one, with its type and
        // count left open.
        Assert.Single(rope.ingredients);
    }

    [Fact]
    public void TheInventoryListsRecipesAndCraftsOnlyWithEveryIngredient()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Stick, 2);
        gc.LootTheItem(ItemType.Stone, 2);
        // Pressing Craft before the inventory has ever been opened must craft nothing, and the
        // single starting Fists stays.
        Play.Run("click RecipeDetails Craft");
        Assert.Equal(1, Play.Held(ItemType.Fists));
        // Outside a workbench the list holds only Main recipes, and the first one, Axe, is
        // selected. Two sticks and two stones cover the axe, so its button gets activeColor. Pick
        // Axe gets inactiveColor.
        Play.Run("click InventoryPanel SetActive true");
        RecipesWindow window = RecipesWindow.Instance;
        Assert.All(window.recipeItems, r => Assert.Equal(RecipeList.Main, r.craftingRecipe.recipeList));
        Assert.Equal("Axe", Play.Find("RecipeName").GetComponent<Text>().text);
        Assert.Equal(window.activeColor, Play.Find("RecipeGrid/AxeRecipeItem(Clone)").GetComponent<Button>().colors.normalColor);
        Assert.Equal(window.inactiveColor, Play.Find("RecipeGrid/Pick AxeRecipeItem(Clone)").GetComponent<Button>().colors.normalColor);

        // Each ingredient row shows held/needed: 2/2 sticks but 2/3 stones. With one stone short,
        // Craft must refuse and keep both stones.
        Play.Run("click \"RecipeGrid/Pick AxeRecipeItem(Clone)\" ItemClick");
        Assert.Equal("2/2", Play.Find("IngredientGrid/StickIngredientItem(Clone)/Count").GetComponent<Text>().text);
        Assert.Equal("2/3", Play.Find("IngredientGrid/StoneIngredientItem(Clone)/Count").GetComponent<Text>().text);
        Play.Run("click RecipeDetails Craft");
        Assert.Equal(0, Play.Held(ItemType.PickAxe));
        Assert.Equal(2, Play.Held(ItemType.Stone));

        // The axe uses both sticks and both stones, leaving the Fists and Axe kinds, which matches
        // InventorySize 2. The Axe button turns inactive because nothing is left to craft another.
        Play.Run("click RecipeGrid/AxeRecipeItem(Clone) ItemClick", "click RecipeDetails Craft");
        Assert.Equal(1, Play.Held(ItemType.Axe));
        Assert.Equal(0, Play.Held(ItemType.Stick));
        Assert.Equal(0, Play.Held(ItemType.Stone));
        Assert.Equal(2, gc.playerData.InventorySize);
        Assert.Equal(window.inactiveColor, Play.Find("RecipeGrid/AxeRecipeItem(Clone)").GetComponent<Button>().colors.normalColor);
    }

    [Fact]
    public void WorkbenchesListTheirCategoryAndTheCategoryCanBeSwitched()
    {
        Play.Started();
        // The weapon table opens the inventory, pauses the game and lists its Weapons recipes in
        // this exact order. changeReclist switches the list to Chemistry, and leaving the table
        // sets recList back to Main.
        Play.Run("enter WeaponTable FPSController");
        Assert.True(Play.Find("InventoryPanel").activeSelf);
        Assert.Equal(GameState.Pause, GameController.Instance.playerData.gameState);
        Assert.Equal(new[] { ItemType.Knife, ItemType.Club, ItemType.Sword, ItemType.Spear, ItemType.Bow },
            RecipesWindow.Instance.recipeItems.Select(r => r.craftingRecipe.resultItem));
        Play.Run("click Recipes changeReclist Chemistry");
        Assert.All(RecipesWindow.Instance.recipeItems, r => Assert.Equal(RecipeList.Chemistry, r.craftingRecipe.recipeList));
        Play.Run("exit WeaponTable FPSController");
        Assert.Equal(RecipeList.Main, GameController.Instance.playerData.recList);
    }

    [Fact]
    public void EatingChangesStatsOnlyForFood()
    {
        GameController gc = Play.Started();
        // Fullness starts at 50 so the rise is visible: one fried meat should bring it into
        // 89..90. The item's path uses its display name with a space, "Fried Meat".
        gc.playerData.fulnessCurrent = 50;
        gc.LootTheItem(ItemType.FriedMeat, 1);
        gc.LootTheItem(ItemType.Wood, 1);
        Play.Run("click \"Backpack/Fried MeatInventoryItem(Clone)\" ItemClick");
        Assert.InRange(gc.playerData.fulnessCurrent, 89, 90);
        Assert.Equal(0, Play.Held(ItemType.FriedMeat));
        Assert.Equal(1, gc.sndEat.playCount);

        // Eat on a non-food item must change nothing: the wood is kept and the eat sound's play
        // count stays at 1.
        gc.Eat(ItemType.Wood);
        Assert.Equal(1, Play.Held(ItemType.Wood));
        Assert.Equal(1, gc.sndEat.playCount);
    }

    [Fact]
    public void EquippingChangesTheWeaponAndTheEquippedPanel()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Sword, 1);
        // Clicking a backpack weapon equips it. Only the Sword model is active, and the equipped
        // panel holds the Sword alone, so the Fists leave it.
        Play.Run("click Backpack/SwordInventoryItem(Clone) ItemClick");
        Assert.Equal(ItemType.Sword, gc.weaponController.currentWeaponType);
        Assert.True(Play.Find("Weapons/Sword").activeSelf);
        Assert.False(Play.Find("Weapons/Fists").activeSelf);
        Assert.Equal(new[] { ItemType.Sword }, InventoryEquipped.Instance.itemsDictionary.Keys);
    }

    [Fact]
    public void WearingFillsOneItemASlotAndRaisesMaxStats()
    {
        GameController gc = Play.Started();
        // Two hats are looted; the enum is YHat, but the UI item is named Hat. Wearing one sets
        // the head sprite, raises healthMax to 110 and WarmResistance to 4, and uses up one hat.
        gc.LootTheItem(ItemType.YHat, 2);
        Play.Run("click Backpack/HatInventoryItem(Clone) ItemClick");
        Assert.Equal("Hat", gc.Head.sprite.name);
        Assert.Equal(110, gc.playerData.healthMax);
        Assert.Equal(4, gc.playerData.WarmResistance);
        Assert.Equal(1, Play.Held(ItemType.YHat));

        // With the head slot already filled, a second click must neither use the other hat nor add
        // the health bonus again.
        Play.Run("click Backpack/HatInventoryItem(Clone) ItemClick");
        Assert.Equal(1, Play.Held(ItemType.YHat));
        Assert.Equal(110, gc.playerData.healthMax);
    }

    [Fact]
    public void ACampfireLetsMeatBeCooked()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Meat, 2);
        // Cook away from a fire does nothing, and both meats stay.
        Play.Run("click GameController Cook");
        Assert.Equal(2, Play.Held(ItemType.Meat));

        // Near the campfire, canCook and the Cook button come on. One cook turns one meat into one
        // fried meat, plays the fry sound once and leaves the inventory closed. Leaving the
        // campfire turns both off again.
        Play.Run("enter Campfire FPSController");
        Assert.True(gc.canCook);
        Assert.True(Play.Find("CookButton").activeSelf);
        Play.Run("click GameController Cook");
        Assert.Equal(1, Play.Held(ItemType.Meat));
        Assert.Equal(1, Play.Held(ItemType.FriedMeat));
        Assert.Equal(1, gc.sndFry.playCount);
        Assert.False(Play.Find("InventoryPanel").activeSelf);

        Play.Run("exit Campfire FPSController");
        Assert.False(gc.canCook);
        Assert.False(Play.Find("CookButton").activeSelf);
    }
}
