/*
 * Moves a game between a JSON save file and the running map scene. SaveGame gathers the turn
 * count, the tile manager's kingdom, origin, leader and trait lists, and one color per cell of the
 * tilemap bounds into a GameSaveData and writes it. Start reads the static loadedGameData back in
 * the same cell order, so a restore lines up only if the tilemap bounds match those of the save.
 * It then sets the card flags so play resumes on a nation pick.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives the scene load; it stays null for a new game, and then Start returns
    /// at once.
    /// </summary>
    public static GameSaveData loadedGameData;

    public TilemapManager tileMap;
    public drawCard card;
    public mouseBrush brush;
    public InputField saveName;

    /// <summary>
    /// Resumes the loaded save, if any: the player clicks a nation to select it, then draws on.
    /// </summary>
    void Start()
    {
        if (loadedGameData == null){
            return;
        }

        tileMap.kingdomNames = loadedGameData.kingdomNames;
        tileMap.kingdomColors = loadedGameData.kingdomColors;
        tileMap.originNames = loadedGameData.originNames;
        tileMap.originColors = loadedGameData.originColors;
        tileMap.leaderNames = loadedGameData.leaderNames;
        tileMap.leaderTraits = loadedGameData.leaderTraits;
        tileMap.terrainTraits = loadedGameData.terrainTraits;

        int i = 0;
        // i walks tileColors in allPositionsWithin order, the order SaveGame wrote them; a save
        // with fewer colors than cells makes the List index throw.
        foreach (Vector3Int cell in tileMap.tilemap.cellBounds.allPositionsWithin)
        {
            tileMap.tilemap.SetColor(cell, loadedGameData.tileColors[i++]);
        }

        card.turnCount = loadedGameData.turnCount;
        // With isCreated true, drawCard.Update keeps the new nation panel hidden; with nextTurn
        // true and no nation selected, the card prompts for a nation.
        card.isCreated = true;
        card.nextTurn = true;
        brush.StartCoroutine(brush.inspectNation());

        // Cleared so that a later new game starts blank.
        loadedGameData = null;
    }

    // Writes the game to PERSISTENTDATAPATH/NAME.json, NAME being what the save menu's field holds.
    public void SaveGame()
    {
        GameSaveData data = new GameSaveData();
        data.map = SceneManager.GetActiveScene().name;
        data.turnCount = card.turnCount;
        data.kingdomNames = tileMap.kingdomNames;
        data.kingdomColors = tileMap.kingdomColors;
        data.originNames = tileMap.originNames;
        data.originColors = tileMap.originColors;
        data.leaderNames = tileMap.leaderNames;
        data.leaderTraits = tileMap.leaderTraits;
        data.terrainTraits = tileMap.terrainTraits;

        data.tileColors = new List<Color>();
        // The cell order here must stay identical to the loop in Start, or colors come back on the
        // wrong tiles.
        foreach (Vector3Int cell in tileMap.tilemap.cellBounds.allPositionsWithin)
        {
            data.tileColors.Add(tileMap.tilemap.GetColor(cell));
        }

        Directory.CreateDirectory(Application.persistentDataPath);
        // The file name is the raw text of the input field, and WriteAllText replaces any file
        // that already has that name.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, saveName.text + ".json"), JsonUtility.ToJson(data));

        Debug.Log("Game saved successfully: " + saveName.text);
    }
}
