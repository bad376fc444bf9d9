/*
 * Tests a first run: the intro shows, the Fists are held and equipped, and the HUD reads level 1,
 * 0/75 XP, 1 / 15 items and 100/100 health before the tutorial opens.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunShowsIntroThenTutorialOnceWithFistsEquipped()
    {
        Play.NewGame();
        Play.Run("frames 60");
        Assert.True(Play.Find("Intro").activeSelf);
        Assert.Equal(ItemType.Fists, GameController.Instance.weaponController.currentWeaponType);
        Assert.Equal(1, Play.Held(ItemType.Fists));

        Play.Run("click GameController SwitchIntro false", "click GameController OpenTutor", "frames 5");
        string screen = Play.Run("screen");
        Assert.Contains("Level: 1\n", screen);
        Assert.Contains("XP: 0/75\n", screen);
        Assert.Contains("InventoryCount: 1 / 15\n", screen);
        Assert.Contains("HealthText: 100/100\n", screen);
        Assert.True(Play.Find("Tutor").activeSelf);

        // After saving and reloading the scene, neither the intro nor the tutorial comes back,
        // even when OpenTutor is pressed, and the single Fists remain.
        Play.Run("click GameController SaveAllItems");
        Play.Load();
        Play.Run("frames 5", "click GameController OpenTutor");
        Assert.False(Play.Find("Intro").activeSelf);
        Assert.False(Play.Find("Tutor").activeSelf);
        Assert.Equal(1, Play.Held(ItemType.Fists));
    }
}
