/*
 * Relays the player's foot trigger to PlayerMove: touching ground, leaving ground and reaching
 * checkpoints. It also remembers the Button of a nearby interactable so that E can press it.
 */
using UnityEngine;
using UnityEngine.UI;

public class groundDetector : MonoBehaviour
{
    public PlayerMove playerController;
    public Button interactable;

    void OnTriggerExit2D(Collider2D col){
        // Leaving "ground" clears the grounded flag; entering ground is reported through
        // touchGround.
        if (col.tag == "ground"){
            playerController.groundDetection(false);
        }

        if (col.tag=="interactable"){
            interactable = null;
        }
    }

    void OnTriggerEnter2D(Collider2D col){
        if (col.tag == "interactable"){
            interactable = col.GetComponent<interactables>().button;
        }
    }

    void Update(){
        // The timeScale check ignores E while a pause menu has frozen time.
        if (Input.GetKeyDown(KeyCode.E) && interactable != null && Time.timeScale == 1){
            interactable.onClick.Invoke();
        }
    }

    public void touchGround(){
        playerController.groundDetection(true);
    }

    public void sendCheckPoint(GameObject checkPoint){
        playerController.updateCheckpoint(checkPoint);
    }
}
