using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Holds the map and the nations' index-aligned lists; a tile nobody owns is white and a nation's
/// tile has its colour.
/// </summary>
public class TilemapManager : MonoBehaviour
{
    public Tilemap tilemap;

    public List<string> kingdomNames = new List<string>();
    public List<Color> kingdomColors = new List<Color>();
    public List<string> originNames = new List<string>();
    public List<Color> originColors = new List<Color>();
    public List<string> leaderNames = new List<string>();
    public List<string> leaderTraits = new List<string>();
    public List<string> terrainTraits = new List<string>();

    public int GetTileCountForKingdom(int kingdom)
    {
        int count = 0;
        foreach (Vector3Int cell in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(cell) && tilemap.GetColor(cell) == kingdomColors[kingdom]){
                count++;
            }
        }
        return count;
    }
}
