/*
 * Registers the game scene builder, loads the scene, then runs each stdin line as an event and
 * prints its output until input ends.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Host.AddScene("game", GameScene.Build);
        SceneManager.LoadScene("game");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(HostEvents.Run(line));
        }
    }
}
