/*
 * On touch, adds CoinNum to the player's coin total through PHitbox, then destroys itself.
 */
using UnityEngine;

public class coin : MonoBehaviour
{
    public BoxCollider2D CC2D;
    public int CoinNum = 1;

    void OnTriggerEnter2D(Collider2D coll){
        if (coll.tag == "player"){
            coll.GetComponent<PHitbox>().passCoin(CoinNum);
            Destroy(gameObject);
        }
    }
}
