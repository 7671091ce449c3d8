/*
 * Shows one heart icon; heartNum starts at 1, so with health 2, hearts 1 and 2 are healthy and
 * heart 3 shows the missing sprite.
 */
using UnityEngine;

public class Heart : MonoBehaviour
{
    public int heartNum;
    public Sprite healthy;
    public Sprite missing;
    public SpriteRenderer SprRnd;
    private int health;

    void Start()
    {
        
    }
    public void UpdateHearts(int health){
        if (heartNum>health){
            SprRnd.sprite = missing;
        }else{
            SprRnd.sprite = healthy;
        }
    }
}
