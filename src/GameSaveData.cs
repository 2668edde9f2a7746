using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A saved game: the map scene, the turn, TilemapManager's nation lists and the colour of each
/// position of the tilemap's cellBounds, in allPositionsWithin's order.
/// </summary>
[System.Serializable]
public class GameSaveData
{
    public string map;
    public int turnCount;

    public List<string> kingdomNames;
    public List<Color> kingdomColors;
    public List<string> originNames;
    public List<Color> originColors;
    public List<string> leaderNames;
    public List<string> leaderTraits;
    public List<string> terrainTraits;

    public List<Color> tileColors;
}
