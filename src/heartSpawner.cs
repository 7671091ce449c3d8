/*
 * Builds one heart icon per point of maxHealth in a row parented to the player, then redraws all
 * of them whenever health changes.
 */
using UnityEngine;

public class heartSpawner : MonoBehaviour
{
    private int numOfHearts;
    public GameObject player;
    public GameObject heart;
    public GameObject currentHeart;
    public int distanceBetween;
    private int maxHearts;
    public GameObject[] Hearts;
    private int damageTakenCount;
    private GameObject currHeartDT;
    public playerDamage PD;

    void Start()
    {
        maxHearts = PD.maxHealth;
        Hearts = new GameObject[maxHearts];
        numOfHearts = maxHearts;

        while (numOfHearts>0){
            currentHeart = Instantiate(heart,gameObject.transform.position,Quaternion.identity);
            Heart currentHeartScript = currentHeart.GetComponent<Heart>();
            // Hearts are numbered 1 to maxHearts in spawn order, and the spawner moves
            // distanceBetween to the right after each, so with maxHealth 3 and spacing 2 they sit
            // at offsets 0, 2 and 4.
            currentHeartScript.heartNum = 1 + (maxHearts - numOfHearts);
            Hearts[maxHearts - numOfHearts] = currentHeart;
            
            currentHeart.transform.parent = player.transform;
            gameObject.transform.Translate(distanceBetween,0,0);
            // Passing the full maxHearts makes every new heart start healthy.
            currentHeartScript.UpdateHearts(maxHearts);
            numOfHearts--;
        }
    }
    public void healthChange(int health){
        for (int i=0; i<Hearts.Length; i++){
            currHeartDT = Hearts[i];
            currHeartDT.GetComponent<Heart>().UpdateHearts(health);
        }
    }
}
