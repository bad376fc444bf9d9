/*
 * Each test starts a game with Play.Started, drives it with text commands passed to Play.Run and
 * with direct calls on GameController, then checks objects, held counts, build slots and
 * PlayerPrefs. Place gathers the steps every placement takes: loot the item, click its backpack
 * entry, let one frame pass, then click CreateObj on the Creator. Two tests call Play.Load and
 * check what the fresh scene brings back from the first run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildTests
{
    /// <summary>
    /// The entry's path is the item's itemName followed by InventoryItem(Clone), quoted so it stays
    /// one argument; the object returned is the one the Creator held when CreateObj was clicked.
    /// </summary>
    static GameObject Place(GameController gc, ItemType type)
    {
        gc.LootTheItem(type);
        Play.Run("click \"Backpack/" + ItemsSetup.Instance.itemsDictionary[type].itemName + "InventoryItem(Clone)\" ItemClick", "frames 1", "click Creator CreateObj");
        return gc.creator.obj;
    }

    [Fact]
    public void AGhostFollowsItsTargetTurnsWithTheSliderAndIsPlaced()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.BWall);
        Play.Run("click Backpack/WallInventoryItem(Clone) ItemClick");
        GameObject wall = gc.creator.obj;
        Assert.Equal("BWall(Clone)", wall.name);
        // Before any frame runs, the new wall sits at y = -1000; after one frame with the slider
        // at 45 and the player at x = 10, the Creator is expected at x = 10 with a yaw of 90.
        Assert.Equal(-1000, wall.transform.position.y);
        Assert.Equal(Vector3.one, gc.btnCreator.transform.localScale);
        Assert.Equal("BWall", Play.Find("Creator").GetComponent<MeshFilter>().mesh.name);

        Play.Run("slide BuildSlider 45", "move FPSController 10 1 0", "frames 1");
        // The third argument rounds both values to 3 decimals before comparing, which absorbs
        // float error from the quaternion maths.
        Assert.Equal(10, gc.creator.transform.position.x, 3);
        Assert.Equal(90, gc.creator.transform.eulerAngles.y, 3);

        Play.Run("click Creator CreateObj");
        Assert.Equal(10, wall.transform.position.x, 3);
        Assert.Equal(90, wall.transform.eulerAngles.y, 3);
        // Placing uses up the one looted wall, hides the button by scaling it to zero and stores
        // the wall in build slot 1.
        Assert.Equal(0, Play.Held(ItemType.BWall));
        Assert.Equal(Vector3.zero, gc.btnCreator.transform.localScale);
        Build build = gc.buildsaver.builds[1];
        Assert.Equal(ItemType.BWall, build.it);
        Assert.Equal(10, build.x, 3);
    }

    [Fact]
    public void BuildSlotsWrapAround()
    {
        GameController gc = Play.Started();
        BuildSaver saver = gc.buildsaver;
        // Starting at the last index makes the next placement wrap: with currentNum = Length - 1,
        // placing the floor leaves currentNum at 0 and writes slot 0.
        saver.currentNum = saver.builds.Length - 1;
        Place(gc, ItemType.BFloor);
        Assert.Equal(0, saver.currentNum);
        Assert.Equal(ItemType.BFloor, saver.builds[0].it);
    }

    [Fact]
    public void ProgressAndBuildsAreRestoredOnTheNextRun()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Wood, 3);
        gc.scores = 70;
        gc.PlayerXPAdd(100);
        gc.LootTheItem(ItemType.YBody);
        Play.Run("click Backpack/JacketInventoryItem(Clone) ItemClick", "move FPSController 5 1 7");
        gc.daynight.time = 0.25f;
        GameObject box = Place(gc, ItemType.BBox);
        gc.LootTheItem(ItemType.Stone, 2);
        Play.Run("enter FPSController BBox(Clone)", "click GameController LootTheItem",
            "click BackpackBoxGrid/StoneInventoryItem(Clone) ItemClick", "click FirstPersonCharacter CloseInventory");
        GameObject bed = Place(gc, ItemType.BBed);
        gc.buildsaver.ClearBuild(bed);

        Play.Run("click GameController SaveAllItems", "click GameController SaveAllBuilds");
        // Saving switches the save component on, and it is expected off again once 201 frames have
        // run.
        Assert.True(gc.save.enabled);
        Play.Run("frames 201");
        Assert.False(gc.save.enabled);

        Play.Load();
        Play.Run("frames 15");
        gc = GameController.Instance;
        Assert.Equal(3, Play.Held(ItemType.Wood));
        Assert.Equal(1, Play.Held(ItemType.Stone));
        Assert.Equal(70, gc.scores);
        Assert.Equal(100, gc.playerXP);
        Assert.Equal(2, gc.playerLVL);
        // ToString prints two decimals, so the restored position is matched to 0.01; y is expected
        // at 2 although the player was moved to y = 1.
        Assert.Equal(new Vector3(5, 2, 7).ToString(), Play.Find("FPSController").transform.position.ToString());
        Assert.Equal(ItemType.YBody, gc.Slots[Slot.body]);
        Assert.Equal("Jacket", gc.Body.sprite.name);
        Assert.Equal(120, gc.playerData.healthMax);
        // Fifteen frames have run since the load, so the restored time may be a little past 0.25.
        Assert.InRange(gc.daynight.time, 0.25f, 0.26f);
        LootItem restored = Play.Find("BBox(Clone)").GetComponent<LootItem>();
        // Of the two stones looted, one went into the box and one is still held; the bed removed
        // with ClearBuild before saving is not rebuilt.
        Assert.Equal(new[] { "Stone 1" }, restored.whatToLoot.Select(i => i.type + " " + i.count));
        Assert.DoesNotContain(Host.SceneObjects, o => o.name == "BBed(Clone)");
    }

    [Fact]
    public void ReplayWipesProgressAndReloadsAndTheMenuKeepsMoney()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.Wood, 3);
        gc.scores = 70;
        Play.Run("click GameController SaveAllItems", "click GameController Replay", "frames 40");
        Assert.NotSame(gc, GameController.Instance);
        Assert.Equal(0, GameController.Instance.scores);
        Assert.Equal(0, Play.Held(ItemType.Wood));
        Assert.True(Play.Find("Intro").activeSelf);

        GameController.Instance.playerController.money = 12;
        Play.Run("click GameController LoadMenu");
        // Application.LoadLevel sets loadedLevelName itself when no scene of that name was added
        // through Host.
        Assert.Equal(12, PlayerPrefs.GetInt("money"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void TheBoatCarriesThePlayerUntilSkipped()
    {
        Play.Started();
        Boat boat = Play.Find("Boat").GetComponent<Boat>();
        GameObject player = Play.Find("FPSController");
        Play.Run("enter Boat FPSController");
        Assert.True(boat.inBoat);
        Assert.False(player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().m_UseHeadBob);
        Assert.Equal(0, player.GetComponent<AudioSource>().volume);

        // Vertical held at 1 for 50 frames must carry the boat beyond z = 40, with the player's z
        // equal to the boat's to 3 decimals.
        Play.Run("axis Vertical 1", "frames 50", "axis Vertical 0");
        Assert.True(boat.transform.position.z > 40);
        Assert.Equal(boat.transform.position.z, player.transform.position.z, 3);
        Play.Run("axis Horizontal 1", "frames 10", "axis Horizontal 0");
        Assert.NotEqual(0, boat.transform.eulerAngles.y);

        Play.Run("click btnBoatSkip SkipBoat");
        Assert.False(boat.inBoat);
        Assert.True(player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().m_UseHeadBob);
        Play.Run("enter Boat FPSController");
        Assert.False(boat.inBoat);
    }

    [Fact]
    public void APickedMapPartShowsOnTheMapAndStaysHidden()
    {
        Play.Started();
        Play.Run("enter MapPart1 FPSController", "frames 1");
        Assert.True(Play.Find("MapPiece1").activeSelf);
        Assert.False(Play.Find("MapPiece2").activeSelf);
        // GameObject.Find matches only objects active in the hierarchy, so null means the picked
        // part is inactive or gone.
        Assert.Null(GameObject.Find("MapPart1"));

        Play.Run("move FPSController 20 1 40", "frames 1");
        // For x = 20 and z = 40 the expected marker is (20 × -0.54473686 - 88, 40 × 0.54210526 +
        // 43.5, 0), about (-98.89, 65.18, 0.00), compared as two-decimal text.
        Assert.Equal(new Vector3(20 * -0.54473686f - 88, 40 * 0.54210526f + 43.5f, 0).ToString(), Play.Find("Marker").transform.localPosition.ToString());

        Play.Load();
        Play.Run("frames 1");
        Assert.False(Play.Find("MapPart1").activeSelf);
        Assert.True(Play.Find("MapPart2").activeSelf);
    }
}
