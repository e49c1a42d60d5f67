using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program on a new save folder and drives it with the start's commands.
/// </summary>
static class Game
{
    public static void Begin()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.quitRequested = false;
        SystemInfo.deviceUniqueIdentifier = "this device";
        Time.timeScale = 1;
        new DiskData();
        Program.Start();
    }

    /// <summary>
    /// The second level, which has no tutorial.
    /// </summary>
    public static Player Level2(params string[] lines)
    {
        Begin();
        DiskData.Instance.FinishLevel(1, 0, 0);
        Run("click Play", "click NextLevel", "wait 0.02");
        Run(lines);
        return GameController.Instance.mPlayer;
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static bool Open(string panel)
    {
        return GameObject.Find(panel).GetComponent<CanvasGroup>().alpha == 1;
    }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }
}
