using UnityEngine;

public class ground : MonoBehaviour
{
    /// <summary>
    /// Despite the name, the detector's unGround sets the player grounded when it enters ground.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col){
        if (col.tag == "groundDetection"){
            col.GetComponent<groundDetector>().unGround();
        }
    }
}
