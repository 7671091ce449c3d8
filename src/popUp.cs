/*
 * Opens, switches and closes menus like Pause, but without freezing time or hiding the HUD; its
 * own static isPaused only records whether a menu is open. Resume hides whichever menu is current,
 * not its argument.
 */
using UnityEngine;

public class PopUp : MonoBehaviour
{
    public static bool isPaused = false;
    private GameObject whichMenu;

    private GameObject Menu;
    private GameObject currMenu;
    public void TogglePause(GameObject whichMenu){
        if (isPaused){
            Resume(whichMenu);
        }else{
            PauseGame(whichMenu);
        }
    }
    public void PauseGame(GameObject Menu){
        Menu.SetActive(true);
        isPaused = true;
        currMenu = Menu;
    }

    public void SwitchMenu(GameObject Menu){
            if (isPaused){
                currMenu.SetActive(false);
                Menu.SetActive(true);
                currMenu = Menu;
            }
    }

    public void Resume(GameObject Menu){
            currMenu.SetActive(false);
            isPaused = false;

    }
}
