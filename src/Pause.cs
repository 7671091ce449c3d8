/*
 * Pauses the game by showing a menu, hiding the HUD, setting Time.timeScale to 0 and telling
 * PlayerMove to stop reading input, and Resume undoes all four. The static isPaused flag and
 * currMenu are shared state, so PauseGame must run before SwitchMenu or Resume, since both of
 * those hide currMenu.
 */
using System.Collections;
using UnityEngine;

public class Pause : MonoBehaviour
{
    public static bool isPaused = false;
    private GameObject whichMenu;

    private GameObject Menu;
    private GameObject currMenu;
    public GameObject HUD;
    public PlayerMove playerController;

    private GameObject shopMenu;

    public void SetUnpause(){
        isPaused = false;
    }
    public void TogglePause(GameObject whichMenu){
        if (isPaused){
            Resume(whichMenu);
        }else{
            PauseGame(whichMenu);
        }
    }
    public void PauseGame(GameObject Menu){
        Menu.SetActive(true);
        HUD.SetActive(false);
        Time.timeScale = 0f;
        isPaused = true;
        playerController.isGamePaused(true);
        currMenu = Menu;
    }

    public void SwitchMenu(GameObject Menu){
            // Switching only while paused keeps currMenu pointing at a menu that is actually
            // shown.
            if (isPaused){
                currMenu.SetActive(false);
                Menu.SetActive(true);
                currMenu = Menu;
            }
    }

    public void Resume(GameObject Menu){
        // The shop resumes after 0.2 s of real time, as timeScale is still 0.
        if (Menu.tag == "shop"){
            shopMenu = Menu;
            StartCoroutine(ResumeShopAfter(0.2f));
        }else{
            // This hides currMenu rather than the argument, so resuming after SwitchMenu closes
            // whichever menu is open.
            currMenu.SetActive(false);
            Time.timeScale = 1f;
            isPaused = false;
            HUD.SetActive(true);
            playerController.isGamePaused(false);
        }
    }

    private IEnumerator ResumeShopAfter(float seconds){
        yield return new WaitForSecondsRealtime(seconds);
        ResumeShop();
    }

    private void ResumeShop(){
        currMenu.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
        HUD.SetActive(true);
        playerController.isGamePaused(false);
    }
}
