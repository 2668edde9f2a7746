using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paints, splits, inspects and unites nations with clicks on the map, spending colorPower, and
/// hands the turn back to drawCard when a card's work is done.
/// </summary>
public class mouseBrush : MonoBehaviour
{
    public TilemapManager tileMap;
    public drawCard card;
    public Text nationText;
    public Button uniteButton;

    public bool nationSelected;
    public int selectedNation;
    public int selectedOrigin;
    public int splitNation;
    public int pickedLeader;

    public int colorPower;
    public int maxPower = 10;

    // True when this frame's left click lands on a tile of the map; cell is the tile under the mouse.
    private bool ClickedTile(out Vector3Int cell)
    {
        cell = tileMap.tilemap.WorldToCell(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        return Input.GetMouseButtonDown(0) && tileMap.tilemap.HasTile(cell);
    }

    public IEnumerator colorBrush()
    {
        return Paint(false);
    }

    public IEnumerator SplitNation()
    {
        return Paint(true);
    }

    /// <summary>
    /// Each click paints one tile the selected nation's colour and spends one power: any tile not
    /// already that colour, or when splitting only the parent's tiles.
    /// </summary>
    private IEnumerator Paint(bool split)
    {
        while (colorPower > 0){
            yield return null;

            Vector3Int cell;
            if (ClickedTile(out cell)){
                Color tileColor = tileMap.tilemap.GetColor(cell);
                Color nationColor = tileMap.kingdomColors[selectedNation];

                if (split ? tileColor == tileMap.kingdomColors[splitNation] : tileColor != nationColor){
                    tileMap.tilemap.SetColor(cell, nationColor);
                    colorPower--;
                }
            }
        }

        card.nextTurn = true;
    }

    /// <summary>
    /// Waits for a click on a nation's tile and shows that nation, after giving it a drawn new
    /// leader; when no nation is selected it becomes the selected one.
    /// </summary>
    public IEnumerator inspectNation()
    {
        int nation = -1;
        while (nation < 0){
            yield return null;

            Vector3Int cell;
            if (ClickedTile(out cell)){
                nation = tileMap.kingdomColors.IndexOf(tileMap.tilemap.GetColor(cell));
            }
        }

        pickedLeader = nation;
        if (card.isNewLeader){
            card.NewLeader();
        }
        nationText.text = tileMap.kingdomNames[nation] + ": " + tileMap.leaderNames[nation] + ", " + tileMap.leaderTraits[nation] + ", " + tileMap.terrainTraits[nation];

        if (!nationSelected){
            selectedNation = nation;
            nationSelected = true;
        }

        card.nextTurn = true;
    }

    /// <summary>
    /// The Unite button: the inspected nation's tiles join the selected nation.
    /// </summary>
    public void Unite()
    {
        foreach (Vector3Int cell in tileMap.tilemap.cellBounds.allPositionsWithin)
        {
            if (tileMap.tilemap.HasTile(cell) && tileMap.tilemap.GetColor(cell) == tileMap.kingdomColors[pickedLeader]){
                tileMap.tilemap.SetColor(cell, tileMap.kingdomColors[selectedNation]);
            }
        }

        card.hasUnited = true;
        card.isUniting = false;
        uniteButton.gameObject.SetActive(false);
    }
}
