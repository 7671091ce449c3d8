/*
 * Clears both static pause flags and resets Time.timeScale when the scene starts; all three
 * outlive a scene load, so a scene entered from a paused one would stay frozen.
 */
using UnityEngine;

public class UnpauseAtBeginning : MonoBehaviour
{
    public PlayerMove playerController;
    public Pause pauseScript;

    void Start()
    {
        playerController.isGamePaused(false);
        Time.timeScale = 1f;
        pauseScript.SetUnpause();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
