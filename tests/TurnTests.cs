/*
 * Plays turns on the default map. It founds nations, draws each kind of card with a seeded draw,
 * and paints tiles with the brush power each card gives. It then checks tile counts per nation,
 * the brush's power and selection, leader names, and the prompt shown once the turn's work is
 * done.
 */
using System.Linq;
using Xunit;

public class TurnTests : GameTest
{
    [Fact]
    public void FoundingANationPaintsMaxPowerTilesAfterDrawDidNothing()
    {
        StartMap();
        // With no nation yet, Draw leaves the turn counter at 0.
        Assert.Contains("Turn: 0", Do("click Draw"));

        string screen = Found("Rome", "0", 0);

        Assert.Equal(new[] { "Rome" }, Find<TilemapManager>().kingdomNames);
        Assert.Equal(10, Tiles(0));
        // Row 0 of the map text shows the ten painted tiles as A and the unpainted ones as dots.
        Assert.Contains(" 0|AAAAAAAAAA....", screen);
        Assert.Contains("Draw Card", screen);
        Assert.DoesNotContain("[Create]", screen);
    }

    [Fact]
    public void AClickOffTheMapOrOnTheNationsOwnTilePaintsNothing()
    {
        StartMap();
        // The click at 30 15 is off the map and the second click on 0 0 hits Rome's own tile, so
        // only one point is spent: 10 − 1 = 9.
        Do("type NationName Rome", "click Create", "mouse 30 15", "mouse 0 0", "mouse 0 0");

        Assert.Equal(9, Find<mouseBrush>().colorPower);
    }

    [Theory]
    [InlineData(1, "LARGE EXPAND", 10)]
    [InlineData(4, "MEDIUM EXPAND", 5)]
    [InlineData(7, "SMALL EXPAND", 2)]
    [InlineData(13, "LARGE EXPAND", 10)]
    public void ExpandCardsGivePowerToPaint(int card, string text, int power)
    {
        StartMap();
        Found("Rome", "0", 0);

        Assert.Contains(text, Draw(card));
        // Pressing Draw again while the card's power is unspent shows turn 1 and leaves that power
        // as it was.
        Assert.Contains("Turn: 1", Do("click Draw"));
        Assert.Equal(power, Find<mouseBrush>().colorPower);
        string screen = Do(Enumerable.Range(0, power).Select(x => $"mouse {x} 1").Append("wait 1").ToArray());

        // Ten founding tiles plus one per power point; for card 4 that is 10 + 5 = 15.
        Assert.Equal(10 + power, Tiles(0));
        Assert.Contains("Draw Card", screen);
    }

    [Theory]
    [InlineData(11, 5)]
    [InlineData(12, 2)]
    public void SplitCardsPassAShareOfTheParentsTilesToANewNation(int card, int power)
    {
        StartMap();
        Found("Rome", "0", 0);
        Draw(card);
        Do("type NationName Rebels", "slide HueSlider 0.5", "click Create", "mouse 0 1");

        Assert.Equal(power, Find<mouseBrush>().colorPower);
        // Painting Rome's row hands those tiles to the new nation; for card 11, 5 move and Rome
        // keeps 10 − 5 = 5.
        string screen = Do(Enumerable.Range(0, power).Select(x => $"mouse {x} 0").Append("wait 1").ToArray());

        Assert.Equal(10 - power, Tiles(0));
        Assert.Equal(power, Tiles(1));
        Assert.Contains("Draw Card", screen);
    }

    [Fact]
    public void UnionJoinsTheClickedNationToTheSelectedOne()
    {
        StartMap();
        Found("Rome", "0", 0);
        // Card 10 lets another nation be founded, here on the next row in another hue.
        Draw(10);
        Found("Carthage", "0.3", 1);
        Draw(10);
        Found("Egypt", "0.6", 2);

        Assert.Equal(new[] { "Rome", "Carthage", "Egypt" }, Find<TilemapManager>().kingdomNames);
        Assert.Contains("[Unite]", Draw(13));
        Assert.Contains("Rome: ", Do("mouse 0 0"));
        string screen = Do("click Unite", "wait 1");

        // Rome, the clicked nation, loses all 10 tiles and Egypt ends with 10 + 10 = 20.
        Assert.Equal(0, Tiles(0));
        Assert.Equal(20, Tiles(2));
        Assert.DoesNotContain("[Unite]", screen);
        Assert.Contains("Draw Card", screen);
    }

    [Fact]
    public void NewLeaderCardWaitsForANationToBeSelected()
    {
        StartMap();
        Found("Rome", "0", 0);
        Draw(10);
        Found("Carthage", "0.5", 1);
        TilemapManager map = Find<TilemapManager>();
        // The leader names are copied before the card so the changed one can be compared.
        string[] leaders = map.leaderNames.ToArray();

        Assert.Contains("New Leader, Select Nation", Draw(14));
        Assert.Contains("Turn: 2", Do("click Draw"));
        string screen = Do("mouse 0 0", "wait 1");

        // Rome is selected only by the click after the card, and only Rome's leader changes.
        Assert.Equal(0, Find<mouseBrush>().selectedNation);
        Assert.Equal(leaders[1], map.leaderNames[1]);
        Assert.NotEqual(leaders[0], map.leaderNames[0]);
        Assert.Contains("Rome: " + map.leaderNames[0] + ",", screen);
        Assert.Contains("Draw Card", screen);
    }

    [Fact]
    public void RedrawReplaysTheCardWithThePowerLeft()
    {
        StartMap();
        Found("Rome", "0", 0);
        Draw(4);
        // Two of card 4's five points are spent before Redraw.
        Do("mouse 0 1", "mouse 1 1");

        Assert.Contains("MEDIUM EXPAND", Do("click Redraw"));
        // Redraw keeps the unspent power: 5 − 2 = 3.
        Assert.Equal(3, Find<mouseBrush>().colorPower);
        string screen = Do("mouse 2 1", "mouse 3 1", "mouse 4 1", "wait 1");

        // Founding plus both halves: 10 + 2 + 3 = 15, with the turn still at 1.
        Assert.Equal(15, Tiles(0));
        Assert.Contains("Turn: 1", screen);
        Assert.Contains("Draw Card", screen);
    }
}
