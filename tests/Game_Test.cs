using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the Player afresh on an empty PlayerPrefs file of its own, with the engine's
/// reports (sounds, ads, scene loads) kept in Reports, and drives it by the Player's commands.
/// </summary>
public abstract class Game_Test : IDisposable
{
    protected readonly StringWriter Reports = new StringWriter();
    readonly string prefs_file = Path.GetTempFileName();

    protected Game_Test()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs_file);
        Console.SetError(Reports);
        Program.Start();
    }

    public void Dispose() { File.Delete(prefs_file); }

    protected static string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands) Program.Do(command, output);
        return output.ToString();
    }

    /// <summary>From the menu into level N, unlocked, with its mission panel open.</summary>
    protected static void Enter_Level(int level)
    {
        PlayerPrefs.SetInt("LVL_COMPLETED", level - 1);
        Do("click Level_" + level + "_BT", "wait 2");
    }

    protected static void Finish() { Do("touch Finish FL_WHEEL", "touch Finish FR_WHEEL", "touch Finish RL_WHEEL", "touch Finish RR_WHEEL", "wait 1"); }

    protected static string Scene() { return SceneManager.GetActiveScene().name; }
    protected static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    protected static bool Shown(string canvas) { return GameObject.Find(canvas).GetComponent<Canvas>().enabled; }
    protected static bool Pressable(string button) { return GameObject.Find(button).GetComponent<Button>().interactable; }
    protected static int Gold() { return PlayerPrefs.GetInt("CURRENT_GOLD"); }
    protected static RCC_CarControllerV3 Car() { return GameObject.Find("Car").GetComponent<RCC_CarControllerV3>(); }
    protected static Sound_Manager Sound() { return GameObject.Find("SOUND").GetComponent<Sound_Manager>(); }
}
