/*
 * Toggles a pause overlay with Escape and switches among its three sub-menus. Update re-applies
 * the state every frame. While the overlay is hidden, it forces the exit menu on and the save and
 * load menus off, so the overlay always reopens on the exit menu. Loading refreshes the list of
 * save files before showing that menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class escButtons : MonoBehaviour
{
    public bool hitEscape;

    public GameObject exitObject;

    public GameObject exitMenu;
    public GameObject saveMenu;
    public GameObject loadMenu;

    public loadData load;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)){
            // A toggle, so a second press of Escape closes the overlay.
            hitEscape = !hitEscape;
        }

        if(hitEscape == true){
            exitObject.SetActive(true);
            
        }else{
            exitObject.SetActive(false);
            exitMenu.SetActive(true);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
        }
    }

    public void Resume(){
        // Only clears the flag; the next Update hides the overlay and resets its menus.
        hitEscape = false;
    }

    public void MainMenu(){
        SceneManager.LoadScene("Main Menu");
    }

    public void Back(){
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);
        exitMenu.SetActive(true);
    }
    public void Save(){
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Load(){
        load.DisplaySaveFiles();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Exit(){
        Application.Quit();
    }
}
