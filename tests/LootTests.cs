/*
 * Tests picking up loot piles, the inventory size limit, the debug AddItems set, trading with a
 * chest box and buying with scores. Tests enter trigger zones and press LootTheItem through
 * Play.Run. They read counts from the backpack through Play.Held, from the hot panel, from the box
 * windows Box_pack and InventoryBackpackBox, and from texts found by object name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LootTests
{
    [Fact]
    public void LootingAPileAddsItsItemsUntilItIsGone()
    {
        Play.Started();
        // In range of the berries the loot button shows. One loot puts 2 berries in both the
        // backpack and the hot panel, writes a journal line and hides the button.
        Play.Run("enter FPSController Berries");
        Assert.True(Play.Find("btnLoot").activeSelf);
        Play.Run("click GameController LootTheItem");
        Assert.Equal(2, Play.Held(ItemType.Berries));
        Assert.Equal(2, InventoryHotPanel.Instance.itemsDictionary[ItemType.Berries].count);
        Assert.Contains("You picked up a Berries", Play.Find("JournalText").GetComponent<Text>().text);
        Assert.False(Play.Find("btnLoot").activeSelf);

        // The second loot gives 2 more, and the pile is destroyed after one frame. A third press
        // with nothing in range adds nothing.
        Play.Run("click GameController LootTheItem", "frames 1");
        Assert.Equal(4, Play.Held(ItemType.Berries));
        Assert.Null(GameObject.Find("Berries"));
        Play.Run("click GameController LootTheItem");
        Assert.Equal(4, Play.Held(ItemType.Berries));

        // Entering and then leaving a node hides the loot button and empties lootsInRange.
        Play.Run("enter FPSController Coconut", "exit FPSController Coconut");
        Assert.False(Play.Find("btnLoot").activeSelf);
        Assert.Empty(GameController.Instance.lootsInRange);
    }

    [Fact]
    public void AFullInventoryTakesOnlyItemsAlreadyHeld()
    {
        GameController gc = Play.Started();
        // At full InventorySize a new kind is refused with a "Can`t loot" journal line, and after
        // a frame the counter shows 15 / 15. Fists, a kind already held, can still be added, going
        // from 1 to 2.
        gc.playerData.InventorySize = gc.playerData.InventoryMaxSize;
        Play.Run("enter FPSController Berries", "click GameController LootTheItem");
        Assert.Equal(0, Play.Held(ItemType.Berries));
        Assert.Contains("Can`t loot", Play.Find("JournalText").GetComponent<Text>().text);
        Play.Run("frames 1");
        Assert.Equal("15 / 15", Play.Find("InventoryCount").GetComponent<Text>().text);

        gc.LootTheItem(ItemType.Fists);
        Assert.Equal(2, Play.Held(ItemType.Fists));
    }

    [Fact]
    public void AddItemsGivesTheDebugSetUpToTheInventorySize()
    {
        GameController gc = Play.Started();
        // AddItems is expected to give one FirstAidAdd, no YBody, and to bring InventorySize to
        // exactly 15.
        Play.Run("click GameController AddItems");
        Assert.Equal(1, Play.Held(ItemType.FirstAidAdd));
        Assert.Equal(0, Play.Held(ItemType.YBody));
        Assert.Equal(15, gc.playerData.InventorySize);
    }

    [Fact]
    public void ABoxTradesWithTheBackpackAndKeepsWhatIsLeftInIt()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Berries, 2);
        // Looting the chest opens BoxPanel. Items in the box are marked Loot and items in the
        // backpack view are marked Poot; clicking a box item moves it to the backpack, and
        // clicking a backpack item moves it to the box.
        Play.Run("enter FPSController Chest", "click GameController LootTheItem");
        Assert.True(Play.Find("BoxPanel").activeSelf);
        Assert.Equal(ItemUsingType.Loot, Box_pack.Instance.itemsDictionary[ItemType.Wood].usingType);
        Assert.Equal(ItemUsingType.Poot, InventoryBackpackBox.Instance.itemsDictionary[ItemType.Berries].usingType);

        // Each click moves one unit into the backpack and the hot panel. The rope's only unit
        // leaves the box dictionary entirely.
        Play.Run("click BoxGrid/WoodInventoryItem(Clone) ItemClick", "click BoxGrid/RopeInventoryItem(Clone) ItemClick");
        Assert.Equal(1, Play.Held(ItemType.Wood));
        Assert.Equal(1, Play.Held(ItemType.Rope));
        Assert.Equal(1, InventoryHotPanel.Instance.itemsDictionary[ItemType.Rope].count);
        Assert.False(Box_pack.Instance.itemsDictionary.ContainsKey(ItemType.Rope));

        // Two clicks move both berries into the box. BoxCount reads 2 / 4, which is the two kinds
        // held, Wood and Berries, against a limit of 4.
        Play.Run("click BackpackBoxGrid/BerriesInventoryItem(Clone) ItemClick", "click BackpackBoxGrid/BerriesInventoryItem(Clone) ItemClick", "frames 1");
        Assert.Equal(0, Play.Held(ItemType.Berries));
        Assert.Equal(2, Box_pack.Instance.itemsDictionary[ItemType.Berries].count);
        Assert.Equal("2 / 4", Play.Find("BoxCount").GetComponent<Text>().text);

        // Taking one berry back and closing clears both box windows and writes the remainder into
        // the chest's whatToLoot: one berry and one wood.
        Play.Run("click BoxGrid/BerriesInventoryItem(Clone) ItemClick", "click FirstPersonCharacter CloseInventory");
        Assert.False(Play.Find("BoxPanel").activeSelf);
        Assert.Empty(Box_pack.Instance.itemsDictionary);
        Assert.Empty(InventoryBackpackBox.Instance.itemsDictionary);
        LootItem chest = Play.Find("Chest").GetComponent<LootItem>();
        Assert.Equal(new[] { "Berries 1", "Wood 1" }, chest.whatToLoot.Select(i => i.type + " " + i.count));

        // taken back, the berries are eaten again
        gc.playerData.fulnessCurrent = 0;
        // One berry takes fullness from 0 to 10.
        Play.Run("click Backpack/BerriesInventoryItem(Clone) ItemClick");
        Assert.Equal(10, gc.playerData.fulnessCurrent);
    }

    [Fact]
    public void ABoxTakesNoNewKindPastItsSize()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Stone);
        gc.LootTheItem(ItemType.Iron);
        gc.LootTheItem(ItemType.Flint);
        // The chest already holds two kinds, so stone and iron bring it to its limit of 4. Flint
        // is refused and stays held, and BoxCount turns red when the box is full.
        Play.Run("enter FPSController Chest", "click GameController LootTheItem",
            "click BackpackBoxGrid/StoneInventoryItem(Clone) ItemClick", "click BackpackBoxGrid/IronInventoryItem(Clone) ItemClick",
            "click BackpackBoxGrid/FlintInventoryItem(Clone) ItemClick", "frames 1");
        Assert.Equal(4, Box_pack.Instance.CurrentSize);
        Assert.Equal(1, Play.Held(ItemType.Flint));
        Assert.Equal(Color.red, Play.Find("BoxCount").GetComponent<Text>().color);

        // The single and array overloads of UpdateItemCount both set counts. A count of zero
        // removes the kind, taking the size from 4 to 2.
        Box_pack.Instance.UpdateItemCount(ItemType.Stone, 0);
        Box_pack.Instance.UpdateItemCount(new[] { ItemType.Iron }, new[] { 0 });
        Assert.Equal(2, Box_pack.Instance.CurrentSize);

        // counterGathered is indexed by ItemType value, with the list sized up to Flint. After
        // UpdateItemsCount, the backpack box counts match the entries, 3 Flint and 2 Wood.
        gc.playerData.counterGathered = new int[(int)ItemType.Flint + 1].ToList();
        gc.playerData.counterGathered[(int)ItemType.Fists] = 1;
        gc.playerData.counterGathered[(int)ItemType.Flint] = 3;
        gc.playerData.counterGathered[(int)ItemType.Wood] = 2;
        Play.Run("click BackpackBoxGrid UpdateItemsCount");
        Assert.Equal(3, InventoryBackpackBox.Instance.itemsDictionary[ItemType.Flint].count);
        Assert.Equal(2, InventoryBackpackBox.Instance.itemsDictionary[ItemType.Wood].count);

        // an item's icon is its child image, and its name label reads the item
        Assert.Equal("Wood", InventoryBackpackBox.Instance.InstantiateItem(ItemType.Wood).transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Equal("Wood", Box_pack.Instance.InstantiateItem(ItemType.Wood).transform.GetChild(0).GetComponent<Image>().sprite.name);
        // The label's Text is only filled during a frame update, so one frame must pass before it
        // is read.
        InventoryItemNameRes label = new GameObject("Label", typeof(Text), typeof(InventoryItemNameRes)).GetComponent<InventoryItemNameRes>();
        label.inv = InventoryBackpack.Instance.itemsDictionary[ItemType.Flint];
        label.isInventory = true;
        Play.Run("frames 1");
        Assert.Equal("Flint", label.GetComponent<Text>().text);
    }

    [Fact]
    public void BuyingTakesScoresAndRespectsTheInventorySize()
    {
        GameController gc = Play.Started();
        // With no scores, buying fails. At 50 scores one buy gives 5 wood for 20, leaving 30, and
        // logs a buy event.
        Play.Run("click BuyWood BuyR");
        Assert.Equal(0, Play.Held(ItemType.Wood));

        gc.scores = 50;
        Play.Run("click BuyWood BuyR");
        Assert.Equal(5, Play.Held(ItemType.Wood));
        Assert.Equal(30, gc.scores);
        Assert.Contains("Buy Item Buy Item=Wood", Analytics.AnalyticsService.Events);

        // At full size, Wood can still be bought because the kind is already held, going from 5 to
        // 10 for another 20. Switching itemt to Stone, a new kind, shows the size warning and
        // keeps both the stones and the 10 scores unchanged.
        gc.playerData.InventorySize = gc.playerData.InventoryMaxSize;
        Play.Run("click BuyWood BuyR");
        Assert.Equal(10, Play.Held(ItemType.Wood));
        Assert.False(Play.Find("InventorySizeWarning").activeSelf);

        Play.Find("BuyWood").GetComponent<BuyRes>().itemt = ItemType.Stone;
        Play.Run("click BuyWood BuyR");
        Assert.True(Play.Find("InventorySizeWarning").activeSelf);
        Assert.Equal(0, Play.Held(ItemType.Stone));
        Assert.Equal(10, gc.scores);
    }
}
