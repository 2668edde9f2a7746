/*
 * Saves a game through the pause menu and reloads it. The map, turn, nation names, tile count and
 * pending selection must come back. A save removed after the load list was built must return the
 * player to the main menu with a warning.
 */
using System;
using System.IO;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void ASavedGameResumesWithItsNationsTilesAndTurn()
    {
        StartMap("Middle East");
        Found("Rome", "0", 0);
        Draw(1);
        Do("mouse 0 1", "key Escape", "click Save", "type SaveName first", "click Save");

        Assert.True(File.Exists(Path.Combine(saves, "first.json")));
        string screen = Do("click Back", "click Load", "click first");

        Assert.StartsWith("== Middle East ==", screen);
        Assert.Contains("Turn: 1", screen);
        Assert.Contains("Select Nation", screen);
        Assert.Equal(new[] { "Rome" }, Find<TilemapManager>().kingdomNames);
        // Ten tiles from founding plus the one tile painted with the power of card 1 before
        // saving: 10 + 1 = 11.
        Assert.Equal(11, Tiles(0));
        // Selecting Rome's tile after the load brings the turn back to the Draw Card prompt.
        Assert.Contains("Draw Card", Do("mouse 0 0", "wait 1"));
        Assert.Contains("SMALL EXPAND", Draw(7));

        Assert.Contains("[first]", Do("key Escape", "click Main Menu", "click Load Game"));
        Assert.Contains("[Create]", Do("click Back", "click New Game", "click Asia"));
        // A new map started after a load has no nations left over from the save.
        Assert.Empty(Find<TilemapManager>().kingdomNames);
    }

    [Fact]
    public void ASaveDeletedAfterTheListWasBuiltLoadsNothing()
    {
        Directory.CreateDirectory(saves);
        // A minimal save naming only a map; it is deleted after Load Game has listed it.
        File.WriteAllText(Path.Combine(saves, "gone.json"), "{\"map\":\"Asia\"}");
        Do("click Load Game");
        File.Delete(Path.Combine(saves, "gone.json"));
        // Console output is captured to read the warning and restored before the asserts run.
        TextWriter output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);

        string screen = Do("click gone");

        Console.SetOut(output);
        Assert.StartsWith("== Main Menu ==", screen);
        Assert.Contains("Warning: Save file not found: gone", log.ToString());
    }
}
