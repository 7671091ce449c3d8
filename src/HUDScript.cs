/*
 * Writes lives, coins and the saved "BPCount" into three TextMeshPro labels; callers pass in lives
 * and coins, while updateBrain reads PlayerPrefs itself.
 */
using UnityEngine;
using TMPro; 

public class HUDScript : MonoBehaviour
{
    public TextMeshProUGUI lifeCounter;
    public TextMeshProUGUI coinCounter;

    public TextMeshProUGUI brainCounter;

    public void updateLives(int newNumber){
        lifeCounter.text = newNumber.ToString();
    }

    public void updateBrain(){
        brainCounter.text = PlayerPrefs.GetInt("BPCount").ToString();
    }

    public void UpdateCoin(int Coin){
        coinCounter.text = Coin.ToString();
    }
}
