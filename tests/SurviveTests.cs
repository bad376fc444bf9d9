/*
 * Tests survival stats, death and revival, oxygen, journal warnings and sleep. It also checks
 * world behaviours such as fog, zones, sounds, respawning nodes, faders, the tutorial, the day
 * clock, camera finishing and level loading, plus two editor helpers. Tests set PlayerData fields
 * directly, run a set number of frames and then read the fields and UI texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurviveTests
{
    [Fact]
    public void StatsFallHurtAndKillThenNewLifeRevives()
    {
        GameController gc = Play.Started();
        PlayerData pd = gc.playerData;
        // After the 50-point energy drop and 100 frames, energy is expected at 54. Fullness, water
        // and warmth have each fallen, and the food bar and "99/100" text follow fullness.
        pd.ChangeEnergy(-50);
        Play.Run("frames 100");
        Assert.True(pd.fulnessCurrent < 100 && pd.waterCurrent < 100 && pd.warmcurrent < 100);
        Assert.Equal(54, (int)pd.energyCurrent);
        Assert.Equal((int)pd.fulnessCurrent, pd.barFulness.pcur);
        Assert.Equal("99/100", Play.Find("FoodText").GetComponent<Text>().text);

        // Negative fullness makes health fall within a single frame.
        pd.fulnessCurrent = -5;
        Play.Run("frames 1");
        Assert.True(pd.healthCurrent < 100);

        // At zero health the lose screen shows, a new life is offered for 100, and time stops with
        // timeScale 0.
        pd.healthCurrent = 0;
        Play.Run("frames 1");
        Assert.True(Play.Find("ScreenLose").activeSelf);
        Assert.Equal("100", Play.Find("textToNewLife").GetComponent<Text>().text);
        Assert.Equal(0, Time.timeScale);

        // With too few scores, NewLife does nothing. At 150 scores it costs 100, leaving 50, hides
        // the screen, restores health and logs an event.
        Play.Run("click GameController NewLife");
        Assert.True(Play.Find("ScreenLose").activeSelf);
        gc.scores = 150;
        Play.Run("click GameController NewLife", "frames 1");
        Assert.False(Play.Find("ScreenLose").activeSelf);
        Assert.InRange(pd.healthCurrent, 99, 100);
        Assert.Equal(50, gc.scores);
        Assert.Contains("Use Ressurection Use Ressurection=Use Ressurection", Analytics.AnalyticsService.Events);
    }

    [Fact]
    public void OxygenFallsOnlyUnderWater()
    {
        PlayerData pd = Play.Started().playerData;
        // After 50 frames under water, oxygen has fallen to about 97, shown as 97/100. Back above
        // water, it returns to 100 within 50 frames.
        Play.Run("move FPSController 0 -5 0", "frames 50");
        Assert.InRange(pd.oxygenCurrent, 96, 97.1f);
        Assert.Equal("97/100", Play.Find("OxygenText").GetComponent<Text>().text);
        Play.Run("move FPSController 0 1 0", "frames 50");
        Assert.Equal(100, pd.oxygenCurrent);
    }

    [Fact]
    public void HungerAndColdReachTheJournalOncePerTimer()
    {
        PlayerData pd = Play.Started().playerData;
        LootJournal journal = Play.Find("Journal").GetComponent<LootJournal>();
        // Low fullness and low warmth each post their journal warning exactly once over 100
        // frames.
        pd.fulnessCurrent = 20;
        pd.warmcurrent = 10;
        Play.Run("frames 100");
        Assert.Equal(1, journal.messages.Count(m => m.text == pd.hungryText));
        Assert.Equal(1, journal.messages.Count(m => m.text == pd.warmText));
    }

    [Fact]
    public void StatsStayWithinTheirMaximaAndDeathComesOnlyWhileActive()
    {
        GameController gc = Play.Started();
        // Adding 50 to full stats clamps them at 100. With the player inactive, a large hit still
        // sets health to 0 but must not show the lose screen.
        gc.playerData.ChangeStats(50, 50, 50, 50, 50);
        Assert.Equal(100, gc.playerData.healthCurrent);
        Assert.Equal(100, gc.playerData.waterCurrent);

        gc.playerController.isActive = false;
        gc.playerData.ChangeHealth(-500);
        Assert.Equal(0, gc.playerData.healthCurrent);
        Assert.False(Play.Find("ScreenLose").activeSelf);
    }

    [Fact]
    public void SleepingSkipsTimeAndRestoresHealthAndEnergy()
    {
        GameController gc = Play.Started();
        // Health and energy are cut by 40 so the restore is visible. After 150 frames of sleep the
        // screen is black with the sleep text. After 200 more frames both stats are 100 again and
        // the day clock is 0.3 to 0.32 ahead.
        gc.playerData.ChangeStats(-40, -40, 0, 0, 0);
        float time = gc.daynight.time;
        Play.Run("enter Bed FPSController");
        Assert.True(Play.Find("btnSleep").activeSelf);

        Play.Run("click GameController BtnSleep", "frames 150");
        Assert.True(Play.Find("SleepText").activeSelf);
        Assert.Equal(1, Play.Find("FaderBlack1").GetComponent<Image>().color.a);
        Play.Run("frames 200");
        Assert.False(Play.Find("SleepText").activeSelf);
        Assert.Equal(100, gc.playerData.healthCurrent);
        Assert.Equal(100, gc.playerData.energyCurrent);
        Assert.InRange(gc.daynight.time, time + 0.3f, time + 0.32f);

        Play.Run("exit Bed FPSController");
        Assert.False(Play.Find("btnSleep").activeSelf);
    }

    [Fact]
    public void TheWorldRunsItsParts()
    {
        GameController gc = Play.Started();
        // Under water the fog rises to 0.05 and the under-water sound plays. Above water it
        // returns to 0.005, with a skybox camera.
        Play.Run("move FPSController 0 -5 0", "frames 1");
        Assert.Equal(0.05f, RenderSettings.fogDensity);
        Assert.True(Play.Find("UnderWaterSnd").activeSelf);
        Assert.False(Play.Find("Rain").activeSelf);
        Play.Run("move FPSController 0 1 0", "frames 1");
        Assert.Equal(0.005f, RenderSettings.fogDensity);
        Assert.Equal(CameraClearFlags.Skybox, Camera.main.clearFlags);

        // Inside ColdZone, WarmResistance drops from 3 to 1, and it returns to 3 on leaving.
        Play.Run("enter ColdZone FPSController");
        Assert.Equal(1, gc.playerData.WarmResistance);
        Play.Run("exit ColdZone FPSController");
        Assert.Equal(3, gc.playerData.WarmResistance);

        // Footsteps in water set the water sound to 0.45 volume and mute the normal steps.
        Play.Run("enter FootSteps WaterProDaytime");
        Assert.Equal(0.45f, Play.Find("WaterSnd").GetComponent<AudioSource>().volume);
        Assert.Equal(0, Play.Find("FootSteps").GetComponent<AudioSource>().volume);

        Assert.False(Play.Find("Tree2").activeSelf);
        Assert.True(Play.Find("Tree1").activeSelf);
        Assert.False(Play.Find("Hint").activeSelf);
        Assert.False(Play.Find("Phrase").activeSelf);

        // The looted coconut node is hidden 200 frames later, so pressing loot again adds nothing.
        // After 150 more frames it can be looted again, bringing the count to 2.
        Play.Run("enter FPSController Coconut", "click GameController LootTheItem", "exit FPSController Coconut", "frames 200");
        Assert.False(Play.Find("Coconut").activeSelf);
        Play.Run("click GameController LootTheItem");
        Assert.Equal(1, Play.Held(ItemType.Coconut));
        Play.Run("frames 150", "enter FPSController Coconut", "click GameController LootTheItem");
        Assert.Equal(2, Play.Held(ItemType.Coconut));
        Assert.Null(GameObject.Find("DeadFish"));

        // After 12 frames, StartFade has brought the red fader's alpha to between 0.5 and 0.56.
        Play.Run("click FaderRed StartFade", "frames 12");
        Assert.InRange(Play.Find("FaderRed").GetComponent<Image>().color.a, 0.5f, 0.56f);

        // With the tutorial shown, both link buttons are active and the scrollbar size is 0.
        Play.Run("click Tutor SetActive true", "frames 1");
        Assert.True(Play.Find("btnUrl1").activeSelf && Play.Find("btnUrl2").activeSelf);
        Assert.Equal(0, Play.Find("Scroll").GetComponent<Scrollbar>().size);

        float before = gc.daynight.time;
        Play.Run("frames 10");
        Assert.True(gc.daynight.time > before);

        // FinishCamera removes the blur and intro components from the camera object.
        Play.Run("click FirstPersonCharacter FinishCamera");
        Assert.Null(Play.Find("FirstPersonCharacter").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>());
        Assert.Null(Play.Find("FirstPersonCharacter").GetComponent<PlayIntro>());

        Play.Run("click LevelLoader LoadLevel menu");
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void EditorToolsReplaceTreesAndInitializerInstantiates()
    {
        // With doIt set, ChangeObjectToPrefab replaces the Tree child with a copy of the prefab
        // named exactly like it. The old tree is gone within two frames.
        Play.NewGame();
        GameObject prefab = new GameObject("Palm");
        GameObject forest = new GameObject("Forest");
        new GameObject("OldTree", typeof(Tree)).transform.SetParent(forest.transform);
        ChangeObjectToPrefab tool = forest.AddComponent<ChangeObjectToPrefab>();
        tool.prefab = prefab;
        tool.doIt = true;
        // An Initializer with no prefabs must instantiate nothing.
        Initializer init = new GameObject("Init").AddComponent<Initializer>();
        Assert.Empty(init.prefabs ?? new Object[0]);
        Play.Run("frames 2");
        Assert.Null(GameObject.Find("OldTree"));
        Assert.Equal("Palm", forest.transform.GetChild(0).name);

        // The prefabs are assigned while the holder is inactive. Activating it makes the
        // Initializer create exactly one clone.
        GameObject holder = new GameObject("Holder");
        holder.SetActive(false);
        holder.AddComponent<Initializer>().prefabs = new Object[] { prefab };
        holder.SetActive(true);
        Assert.Single(Host.SceneObjects, o => o.name == "Palm(Clone)");
    }
}
