using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Lists the .json saves in persistentDataPath as buttons and loads the chosen one into the map
/// scene it names.
/// </summary>
public class loadData : MonoBehaviour
{
    public Transform loadPanel;
    public GameObject loadButton;
    private string fileExtension = ".json";
    private string saveDirectory;

    /// <summary>
    /// The directory must be set here before DisplaySaveFiles, or GetSaveFiles would find no
    /// folder.
    /// </summary>
    private void Awake()
    {
        // Set the directory to the app's persistentDataPath
        saveDirectory = Application.persistentDataPath;

        // Display available save files when the scene starts
        DisplaySaveFiles();
    }

    // Function to display all available .json save files in the save folder
    public void DisplaySaveFiles()
    {
        // Clear previous save file list
        ClearSaveFileList();

        // Get all .json save files from the save directory
        List<string> saveFiles = GetSaveFiles();

        // Create a button for each save file
        foreach (string fileName in saveFiles)
        {
            GameObject btn = Instantiate(loadButton, loadPanel);
            btn.GetComponentInChildren<Text>().text = fileName;

            // Add an onClick listener to each button that loads the selected file
            btn.GetComponent<Button>().onClick.AddListener(() => LoadSelectedFile(fileName));
        }
    }

    // Clears any existing save file buttons
    private void ClearSaveFileList()
    {
        foreach (Transform child in loadPanel)
        {
            // Destroy takes effect at the end of the frame, so old buttons briefly coexist with
            // the new ones.
            Destroy(child.gameObject);
        }
    }

    // Retrieves all save files ending with .json from the save folder
    public List<string> GetSaveFiles()
    {
        List<string> saveFiles = new List<string>();
        // A missing folder yields an empty list, so no buttons are shown.
        if (Directory.Exists(saveDirectory))
        {
            foreach (string file in Directory.GetFiles(saveDirectory, "*" + fileExtension))
            {
                string fileName = Path.GetFileNameWithoutExtension(file);  // strip the .json extension
                saveFiles.Add(fileName);
            }
        }
        return saveFiles;
    }

    // Loads the selected file when the player clicks on a save file button
    private void LoadSelectedFile(string fileName)
    {
        GameSaveData loadedData = LoadGame(fileName);

        if (loadedData != null)
        {
            // Stored before LoadScene so the new scene can pick it up.
            GameManager.loadedGameData = loadedData;

            // The saved map field must match a scene name in the build, or the load fails.
            SceneManager.LoadScene(loadedData.map);

        }
    }

    // The core loading function that retrieves the game data from a .json file
    public GameSaveData LoadGame(string fileName)
    {
        string filePath = Path.Combine(saveDirectory, fileName + fileExtension);

        if (File.Exists(filePath))
        {
            string json = File.ReadAllText(filePath);
            // Malformed JSON makes FromJson throw, so a corrupt file aborts this load.
            GameSaveData gameData = JsonUtility.FromJson<GameSaveData>(json);

            Debug.Log("Game loaded successfully: " + fileName);

            return gameData;  // Return the loaded save data
        }
        else
        {
            Debug.LogWarning("Save file not found: " + fileName);
            return null;  // Return null if file is not found
        }
    }
}
