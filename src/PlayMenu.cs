/*
 * Sets the main menu's button label and count text from PlayerPrefs: until playGame stores
 * "hasPlayed" as 1 it shows "NEW GAME" and "-", and afterward "Resume" and the saved "BPCount".
 */
using UnityEngine;
using TMPro;

public class PlayMenu : MonoBehaviour
{
    public TextMeshProUGUI buttonText;
    public TextMeshProUGUI brainCount;
    void Start()
    {
        updateGame();
    }

    public void updateGame(){
        if (!PlayerPrefs.HasKey("hasPlayed"))
        {
            PlayerPrefs.SetInt("hasPlayed", 0);
        }

        if (PlayerPrefs.GetInt("hasPlayed")==0){
            buttonText.text = "NEW GAME";
            brainCount.text = "-";
        }else{
            buttonText.text = "Resume";
            brainCount.text = PlayerPrefs.GetInt("BPCount").ToString();
        }
    }

    public void playGame(){
        PlayerPrefs.SetInt("hasPlayed",1);
    }
}
