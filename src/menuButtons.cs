/*
 * Drives the main menu: it swaps which of its three panels is visible, quits the application, or
 * opens a map scene by name. Each scene name must match a scene included in the build, or
 * LoadScene fails. Back restores the main panel and hides the new game and load panels together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menuButtons : MonoBehaviour
{
    public GameObject newGamePanel;
    public GameObject loadGamePanel;
    public GameObject mainMenuPanel;

    public void Exit(){
        Application.Quit();
    }

    public void Back()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void loadGames(){
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void newGame(){
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void loadMedi(){
        SceneManager.LoadScene("Mediterranean");
    }

    public void loadBrit(){
        SceneManager.LoadScene("British Isles");
    }
    
    public void loadAsia(){
        SceneManager.LoadScene("Asia");
    }

    public void loadMidE(){
        SceneManager.LoadScene("Middle East");
    }
}
