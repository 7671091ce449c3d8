/*
 * Tracks one collectible's saved state in PlayerPrefs under a key built from stage and BPNum, and
 * shows the matching sprite. On its first touch by the "player" tag it marks that key, increments
 * the shared "BPCount" and asks the player's PHitbox to refresh the HUD.
 */
using UnityEngine;

public class BPCollection : MonoBehaviour
{
    public int stage;
    public int BPNum;
    public bool isBPCollected;
    private string playerPrefName;
    public Sprite Collected;
    public Sprite notCollected;
    public SpriteRenderer SprRnd;
    void Start()
    {
        // For stage 2 and BPNum 3 the key is "isBP2-3Collected"; Start must run before any
        // trigger, since OnTriggerEnter2D reads this key.
        playerPrefName = "isBP" + stage.ToString() + "-" + BPNum.ToString() + "Collected";
        if (!PlayerPrefs.HasKey(playerPrefName))
        {
            PlayerPrefs.SetInt(playerPrefName, 0);
        }

        if (PlayerPrefs.GetInt(playerPrefName)==1){
            isBPCollected = true;
            SprRnd.sprite = Collected;
        }
        if (PlayerPrefs.GetInt(playerPrefName)==0){
            isBPCollected = false;
            SprRnd.sprite = notCollected;
        }

        if (!PlayerPrefs.HasKey("BPCount"))
        {
            PlayerPrefs.SetInt("BPCount", 0);
        }
    }

    void OnTriggerEnter2D(Collider2D hitInfo){
        if (hitInfo.tag == "player"){
            // Only a stored 0 counts as a pickup, so touching it again never raises "BPCount"
            // twice; the object is still destroyed one second later either way.
            if (PlayerPrefs.GetInt(playerPrefName)==0){
                PlayerPrefs.SetInt(playerPrefName,1);

                PlayerPrefs.SetInt("BPCount", PlayerPrefs.GetInt("BPCount") + 1);
                hitInfo.GetComponent<PHitbox>().passBrain();
            }
            Invoke("Disappear",1f);
        }
    }

    void Disappear(){
        Destroy(gameObject);
    }
}
