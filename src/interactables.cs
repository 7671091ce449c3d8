/*
 * Shows its interaction bubble while the player's ground detector is inside its range and hides it
 * on exit. groundDetector reads the bubble's Button, which is captured at Start, and presses it
 * when E is pressed.
 */
using UnityEngine;
using UnityEngine.UI;


public class interactables : MonoBehaviour
{
    public BoxCollider2D rangeDetector;
    public GameObject interactBubble;

    public Button button;

    public Button CollideFunction;
    void Start()
    {
        interactBubble.SetActive(false);
        button = interactBubble.GetComponent<Button>();
    }

    void OnTriggerExit2D(Collider2D col){
        if (col.tag == "groundDetection"){
             interactBubble.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D col){
        if (col.tag == "groundDetection"){
            interactBubble.SetActive(true);
        }
    }
}
