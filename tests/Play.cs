using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scene with host events, as the example program does.
public static class Play
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "survival-tests-" + Environment.ProcessId + ".json");

    // A first run: no saved progress.
    public static void NewGame()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        PlayerPrefs.DeleteAll();
        Analytics.AnalyticsService.Events.Clear();
        ChartboostSDK.AdNetwork.Interstitials.Clear();
        Load();
    }

    // A later run of the program: the scene loads again with what was saved.
    public static void Load()
    {
        Time.timeScale = 1;
        Host.AddScene("game", GameScene.Build);
        SceneManager.LoadScene("game");
    }

    // A started game: intro and tutorial closed, recipes loaded.
    public static GameController Started()
    {
        NewGame();
        Run("frames 2", "click GameController SwitchIntro false", "click GameController OpenTutor",
            "click Tutor SetActive false", "click GameController SetPause false", "frames 250");
        return GameController.Instance;
    }

    public static string Run(params string[] lines)
    {
        return string.Concat(lines.Select(HostEvents.Run));
    }

    public static GameObject Find(string path) { return HostEvents.Find(path); }

    public static int Held(ItemType type)
    {
        return InventoryBackpack.Instance.itemsDictionary.TryGetValue(type, out InventoryItem item) ? item.count : 0;
    }
}
