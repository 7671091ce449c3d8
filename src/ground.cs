using UnityEngine;

public class ground : MonoBehaviour
{
    /// <summary>
    /// The detector's touchGround sets the player grounded when it enters ground.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
        if (col.tag == "groundDetection"){
            col.GetComponent<groundDetector>().touchGround();
        }
    }
}
