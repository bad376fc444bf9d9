/*
 * Tests gathering, combat, bot spawning, traps and fishing by sending swings and trigger entries
 * through Play.Run. Results are read from GameController, TreeController, BotController and the
 * static BotSpawnPoint.Bots list. Spawn places extra animals straight from prefabs, outside the
 * spawn points. Many checks wait a set number of frames for movement, despawns or delayed rewards,
 * so those frame counts are part of each expectation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HuntTests
{
    /// <summary>
    /// Loads Resources/Bots/&lt;prefab&gt;, instantiates it at (x, y, z) with no rotation and
    /// returns its BotController. A missing prefab makes Instantiate throw, and an asset that is
    /// not a GameObject fails the cast.
    /// </summary>
    static BotController Spawn(string prefab, float x, float y, float z)
    {
        GameObject bot = (GameObject)Object.Instantiate(Resources.Load("Bots/" + prefab), new Vector3(x, y, z), Quaternion.identity);
        return bot.GetComponent<BotController>();
    }

    [Fact]
    public void SwingsChopNodesForLootScoresAndXp()
    {
        GameController gc = Play.Started();
        TreeController tree = Play.Find("Tree1").GetComponent<TreeController>();
        // Entering the trigger without a swing must not hurt the tree, so its health stays 5.
        Play.Run("enter MeleeTrigger Tree1");
        Assert.Equal(5, tree.treeHealth);

        // A fist swing that lands lowers health by one. It then disables the melee trigger so one
        // swing counts once, marks the swing done and shows the resource bar.
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Tree1");
        Assert.Equal(4, tree.treeHealth);
        Assert.False(gc.weaponController.meleeTrigger.enabled);
        Assert.True(gc.weaponController.weapons[0].swingDone);
        Assert.True(Play.Find("ResourceBarFill").activeSelf);
        Assert.Equal(1, gc.SoundChopWood.playCount);

        // Each pass swings the axe at Tree2 and lets a frame run. After three passes the tree is
        // destroyed and has paid 3 wood, 10 scores and 10 XP.
        gc.LootTheItem(ItemType.Axe);
        gc.Equip(ItemType.Axe);
        Play.Run("move FPSController 298 1 0", "frames 5");
        for (int i = 0; i < 3; i++) Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Tree2", "frames 1");
        Assert.Null(GameObject.Find("Tree2"));
        Assert.Equal(3, Play.Held(ItemType.Wood));
        Assert.Equal(10, gc.scores);
        Assert.Equal(10, gc.playerXP);
        Play.Run("move FPSController 0 1 0", "frames 5");

        // Stone1 uses the same TreeController. After three axe swings it is expected to end at
        // health 4 with two stones held, and the stone chop sound's play count is expected to be
        // 6.
        TreeController stone = Play.Find("Stone1").GetComponent<TreeController>();
        for (int i = 0; i < 3; i++) Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Stone1");
        Assert.Equal(4, stone.treeHealth);
        Assert.Equal(2, Play.Held(ItemType.Stone));
        Assert.Equal(6, gc.SoundChopStone.playCount);
    }

    [Fact]
    public void OnlyFistsDrawWaterAndOnlyListedToolsHitNodes()
    {
        GameController gc = Play.Started();
        // With fists, a swing into the Spring gives one water. With the axe equipped, the same hit
        // gives none.
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Spring");
        Assert.Equal(1, Play.Held(ItemType.Water));

        gc.LootTheItem(ItemType.Axe);
        gc.Equip(ItemType.Axe);
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Spring");
        Assert.Equal(1, Play.Held(ItemType.Water));

        // The club is not a tool for trees: Tree1 stays at 5, and the melee trigger stays enabled,
        // unlike after a landed hit.
        gc.LootTheItem(ItemType.Club);
        gc.Equip(ItemType.Club);
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger Tree1");
        Assert.Equal(5, Play.Find("Tree1").GetComponent<TreeController>().treeHealth);
        Assert.True(gc.weaponController.meleeTrigger.enabled);
    }

    [Fact]
    public void ReachingALevelIsReported()
    {
        GameController gc = Play.Started();
        // 80 XP passes level 1, whose bar shows 0/75 in StartTests. The next threshold becomes
        // 150, and an analytics event records level 2.
        gc.PlayerXPAdd(80);
        Assert.Equal(2, gc.playerLVL);
        Assert.Equal(150, gc.playerXPtogetLVL);
        Assert.Contains("Reach XP Level Reach XP Level=Level 2", Analytics.AnalyticsService.Events);
    }

    [Fact]
    public void AGrowingFlowerChangesItsNodesLoot()
    {
        Play.Started();
        // The test keeps a reference to the same CraftingRecipe object, so the bush changes its
        // loot in place: 1 at first, 2 after 2600 frames.
        CraftingRecipe loot = Play.Find("FlowerBush").GetComponent<TreeController>().loot;
        Assert.Equal(1, loot.ingredients[0].count);
        Play.Run("frames 2600");
        Assert.Equal(2, loot.ingredients[0].count);
    }

    [Fact]
    public void SpawnPointsFillUpToTheirMaximumWithinTheirDistances()
    {
        Play.Started();
        // One bot exists at the start. Each pass moves every bot of this point to x 80, spaced 10
        // apart on z, then waits 50 frames. After five passes the list has reached 3 bots, all
        // named after Bot prefabs.
        BotSpawnPoint spawn = Play.Find("SpawnPoint").GetComponent<BotSpawnPoint>();
        Assert.Single(BotSpawnPoint.Bots);
        for (int i = 0; i < 5; i++)
        {
            for (int b = 0; b < spawn.bots.Count; b++) spawn.bots[b].transform.position = new Vector3(80, 1, 10 * b);
            Play.Run("frames 50");
        }
        Assert.Equal(3, BotSpawnPoint.Bots.Count);
        Assert.All(BotSpawnPoint.Bots, b => Assert.StartsWith("Bot", b.name));

        // The destroy loop runs over a copy of the static list, and the list is then cleared by
        // hand. After moving the player to x 89 and waiting 100 frames, no bot may have spawned.
        foreach (GameObject bot in BotSpawnPoint.Bots.ToList()) Object.Destroy(bot);
        BotSpawnPoint.Bots.Clear();
        Play.Run("move FPSController 89 1 0", "frames 100");
        Assert.Empty(BotSpawnPoint.Bots);

        // After the bird spawn point and the player move, the bots that appear are birds only,
        // flying between heights 25 and 30.
        Play.Run("move BirdSpawnPoint 0 20 -300", "move FPSController 0 1 -200", "frames 60");
        Assert.NotEmpty(BotSpawnPoint.Bots);
        Assert.All(BotSpawnPoint.Bots, b => Assert.InRange(b.transform.position.y, 25, 30));
        Assert.All(BotSpawnPoint.Bots, b => Assert.StartsWith("BotBird", b.name));
    }

    [Fact]
    public void HitsKillABotForScoresXpAndMeatAndEveryFourthKillShowsAnAd()
    {
        GameController gc = Play.Started();
        // With the first bot set to Calm, one fist hit takes one health and makes it Aggressive.
        // Its health indicator then scales to 1 - 1/HealthMax on x, checked to 3 decimals.
        Play.Run("move FPSController 88 1 0");
        GameObject boar = BotSpawnPoint.Bots[0];
        BotController bot = boar.GetComponent<BotController>();
        bot.BehaviourType = BotAggressiveness.Calm;
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger " + boar.name, "frames 2");
        Assert.Equal(bot.HealthMax - 1, bot.HealthCurrent);
        Assert.Equal(BotAggressiveness.Aggressive, bot.BehaviourType);
        Assert.Equal(1 - 1f / bot.HealthMax, Play.Find(boar.name + "/HealthBar/Indicator").transform.localScale.x, 3);

        // A sword hit is expected to take 3 to 5 more health on top of the fist's one.
        gc.LootTheItem(ItemType.Sword);
        gc.Equip(ItemType.Sword);
        Play.Run("click FirstPersonCharacter Swing", "enter MeleeTrigger " + boar.name);
        Assert.InRange(bot.HealthMax - 1 - bot.HealthCurrent, 3, 5);

        // A hit of 20 kills the bot. Two frames later its Scores have gone to both scores and XP,
        // one meat is held and a kill event is logged. After 100 more frames the object is
        // destroyed, which Unity's bool conversion reports as false.
        bot.GetHit(20);
        Play.Run("frames 2");
        Assert.Equal(bot.Scores, gc.scores);
        Assert.Equal(bot.Scores, gc.playerXP);
        Assert.Equal(1, Play.Held(ItemType.Meat));
        Assert.Contains("Kill Animal Kill Animal=" + boar.name, Analytics.AnalyticsService.Events);
        Play.Run("frames 100");
        Assert.False(boar);

        // These three fish make four kills in this game. The interstitial is not shown at the hits
        // themselves and appears two frames later.
        for (int i = 0; i < 3; i++) Spawn("BotFish", 0, -5, 5).GetHit(10);
        Assert.Empty(ChartboostSDK.AdNetwork.Interstitials);
        Play.Run("frames 2");
        Assert.Single(ChartboostSDK.AdNetwork.Interstitials);
    }

    [Fact]
    public void AggressiveBotsChaseAndBite()
    {
        GameController gc = Play.Started();
        // A wolf spawned at x 10 has moved to lower x within 60 frames. Placed at x 1, it bites
        // once, taking its Damage from 100 health.
        BotController wolf = Spawn("BotWolf", 10, 1, 0);
        wolf.name = "Wolf";
        Play.Run("frames 60");
        Assert.True(wolf.transform.position.x < 10);
        wolf.transform.position = new Vector3(1, 1, 0);
        Play.Run("frames 2");
        Assert.Equal(100 - wolf.Damage, gc.playerData.healthCurrent, 0);

        // While the wolf is inside the House trigger it must not bite, even over 100 frames. Once
        // it exits, a second bite lands within 2 frames.
        Play.Run("enter Wolf House", "frames 100");
        Assert.Equal(100 - wolf.Damage, gc.playerData.healthCurrent, 0);
        Play.Run("exit Wolf House", "frames 2");
        Assert.Equal(100 - 2 * wolf.Damage, gc.playerData.healthCurrent, 0);

        // After leaving BotBorder the wolf is destroyed within 155 frames.
        Play.Run("exit Wolf BotBorder", "frames 155");
        Assert.False(wolf);
    }

    [Fact]
    public void FishStayUnderWaterAndFleeWhenHurtWhileFarBotsDespawn()
    {
        Play.Started();
        // Moving the player to x -200 despawns the boar within 60 frames and leaves a single bot,
        // a fish.
        GameObject boar = BotSpawnPoint.Bots[0];
        Play.Run("move FPSController -200 1 0", "frames 60");
        Assert.False(boar);
        GameObject fish = Assert.Single(BotSpawnPoint.Bots);
        Assert.StartsWith("BotFish", fish.name);

        BotController bot = fish.GetComponent<BotController>();
        // A fist hit switches the fish to Flee. Sixty frames later it is past x -300 and still at
        // or below its WaterHeight.
        Play.Run("move FPSController -290 1 0", "click FirstPersonCharacter Swing", "enter MeleeTrigger " + fish.name, "frames 60");
        Assert.Equal(BotAggressiveness.Flee, bot.BehaviourType);
        Assert.True(fish.transform.position.x < -300);
        Assert.True(fish.transform.position.y <= bot.WaterHeight);
    }

    [Fact]
    public void ATrapKillsAnAnimalAndWearsOut()
    {
        GameController gc = Play.Started();
        BotController boar = Spawn("BotBoar", 6, 1, -6);
        boar.name = "TrappedBoar";
        // The trap kills the boar within two frames and pays 50 scores. After 500 frames the trap
        // object is gone.
        Play.Run("enter Trap TrappedBoar", "frames 2");
        Assert.Equal(0, boar.HealthCurrent);
        Assert.Equal(50, gc.scores);
        Assert.Equal(1, Play.Find("sndTrap").GetComponent<AudioSource>().playCount);
        Play.Run("frames 500");
        Assert.Null(GameObject.Find("Trap"));
    }

    [Fact]
    public void ACastRodLandsAFishOnceItBitesAndAnythingElseResetsIt()
    {
        GameController gc = Play.Started();
        gc.LootTheItem(ItemType.FishingPole);
        // Equipping the pole and swinging enables the RodTip collider for the cast. weapons.Last()
        // is taken as the pole's Weapon.
        Play.Run("click \"Backpack/Fishing PoleInventoryItem(Clone)\" ItemClick", "frames 1", "click FirstPersonCharacter Swing");
        Weapon pole = gc.weaponController.weapons.Last();
        Assert.True(Play.Find("RodTip").GetComponent<Collider>().enabled);

        // Touching the water disables the collider, so the cast lands once. Turning the view to 50
        // on x after only 100 frames, before a bite, lands no fish.
        Play.Run("enter RodTip WaterProDaytime");
        Assert.False(Play.Find("RodTip").GetComponent<Collider>().enabled);
        Play.Run("frames 100", "turn FirstPersonCharacter 50 0 0", "frames 1");
        Assert.Equal(0, Play.Held(ItemType.Fish));

        // A cast left for 350 frames gets a bite, setting fishIsCaught. Turning the view to -30
        // then reels in one fish.
        Play.Run("turn FirstPersonCharacter 0 0 0", "click FirstPersonCharacter Swing", "enter RodTip WaterProDaytime", "frames 350");
        Assert.True(pole.fishIsCaught);
        Play.Run("turn FirstPersonCharacter -30 0 0", "frames 1");
        Assert.Equal(1, Play.Held(ItemType.Fish));

        // After a bite, another swing that hits Tree1 resets fishIsCaught and adds no fish.
        Play.Run("turn FirstPersonCharacter 0 0 0", "click FirstPersonCharacter Swing", "enter RodTip WaterProDaytime", "frames 350",
            "click FirstPersonCharacter Swing", "enter RodTip Tree1");
        Assert.False(pole.fishIsCaught);
        Assert.Equal(1, Play.Held(ItemType.Fish));
    }
}
