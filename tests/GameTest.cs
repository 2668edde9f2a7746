using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as a player does, with a save folder of the test's own, and plays typed
/// commands through its scenes.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saves);
        Program.Start();
    }

    public void Dispose()
    {
        if (Directory.Exists(saves)) Directory.Delete(saves, true);
    }

    protected static string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) screen = Program.Command(command);
        return screen;
    }

    protected static T Find<T>() => SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.GetComponentInChildren<T>()).First(c => c != null);

    protected static void StartMap(string map = "Mediterranean") => Do("click New Game", "click " + map);

    /// <summary>Presses Draw with Random seeded so that the card drawn is the one asked for.</summary>
    protected static string Draw(int card)
    {
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (UnityEngine.Random.Range(1, 15) != card);
        UnityEngine.Random.InitState(seed);
        return Do("click Draw");
    }

    /// <summary>
    /// Names the nation, picks a bright colour of that hue, creates it and paints ten tiles of a
    /// row; the prompt that follows shows a frame later, as in Unity.
    /// </summary>
    protected static string Found(string name, string hue, int row)
    {
        Do("type NationName " + name, "slide HueSlider " + hue, "point SV 1 1", "click Create");
        return Do(Enumerable.Range(0, 10).Select(x => $"mouse {x} {row}").Append("wait 1").ToArray());
    }

    protected static int Tiles(int kingdom) => Find<TilemapManager>().GetTileCountForKingdom(kingdom);
}
