using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Static so it survives LoadScene and the newly loaded map scene can read it; null when no
    /// save was chosen.
    /// </summary>
    public static GameSaveData loadedGameData;
}
