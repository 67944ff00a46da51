// The start: plays the main menu, PlayButton, the Transition scene and S1's first clicks, or the object
// names given on the command line, and ends with the active scene and the S1 flags.
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-example").FullName;
        Debug.Log("saves go to " + Application.persistentDataPath);
        Scenes.Register();
        Engine.Start(0);
        Host.Frames(3f);
        foreach (string name in args.Length > 0 ? args : new[] { "PlayButton", "branch", "branch", "frog" })
        {
            Host.Click(name);
            Host.Frames(4f);
        }
        saveState progress = SaveLoad.savedGames[0];
        Debug.Log("active scene: " + SceneManager.GetActiveScene().name);
        Debug.Log("branchBroke=" + progress.branchBroke + " onBranch=" + progress.onBranch + " eaten=" + progress.eaten);
    }
}
