using System;
using System.IO;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts share static state: PlayerPrefs, the scene, Time and their singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestScene {

    // Unloads the last scene and builds the tutorial scene as the player does; the objects kept
    // by DontDestroyOnLoad, and the app started by the first scene, stay.
    public static void Load() {
        SceneManager.LoadScene("TeachScene");
        Player.BuildScene();
    }

    // What the action writes to the console.
    public static string Log(Action action) {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
