/*
 * Drives the main menu and the in-game pause menu with typed clicks and keys, and checks the
 * screen text after each step. Panels open and go back, a map button opens the scene of that name,
 * Escape toggles the pause menu, and Exit sets the engine's quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuPanelsGoBackAndAMapButtonOpensItsScene()
    {
        Assert.Contains("[Middle East]", Do("click New Game"));
        Assert.Contains("[Load Game]", Do("click Back"));
        // The save folder is new for each test, so the Load Game panel shows nothing but Back.
        Assert.Equal("== Main Menu ==\n[Back]\n", Do("click Load Game"));
        Do("click Back", "click New Game");

        Assert.StartsWith("== British Isles ==", Do("click British Isles"));
    }

    [Fact]
    public void EscapeShowsAndHidesThePauseMenuWhoseButtonsWork()
    {
        StartMap("Asia");
        Assert.Contains("[Resume]", Do("key Escape"));
        Assert.DoesNotContain("[Resume]", Do("key Escape"));

        Do("key Escape");
        Assert.Contains("SaveName", Do("click Save"));
        Assert.Contains("[Resume]", Do("click Back"));
        // Loading from the pause menu closes it; Back and then Resume also leave it closed.
        Assert.DoesNotContain("[Resume]", Do("click Load"));
        Assert.DoesNotContain("[Resume]", Do("click Back", "click Resume"));

        Assert.StartsWith("== Main Menu ==", Do("key Escape", "click Main Menu"));
        Do("click Exit");
        Assert.True(Engine.hasQuit);
    }
}
