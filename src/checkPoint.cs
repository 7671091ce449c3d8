/*
 * Shows a flag sprite while active. When the player's ground detector enters it, it hands itself
 * to groundDetector, which passes it to PlayerMove.updateCheckpoint to swap the flags.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour
{
    public SpriteRenderer SprRnd;
    public Sprite noFlag;
    public Sprite Flag;
    public BoxCollider2D BC2D;

    public void Activate(){
        SprRnd.sprite = Flag;
    }

    void OnTriggerEnter2D(Collider2D collInfo){
         if (collInfo.tag== "groundDetection"){
            collInfo.GetComponent<groundDetector>().sendCheckPoint(gameObject);
         }
    }

    public void Deactivate(){
        SprRnd.sprite = noFlag;
    }
}
