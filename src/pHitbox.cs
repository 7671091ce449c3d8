/*
 * Receives damage, coin and collectible events from other triggers and forwards them: damage goes
 * to playerDamage unless damageable is false, and counts go to the HUD. The coin total is kept
 * here.
 */
using UnityEngine;

public class PHitbox : MonoBehaviour
{
    public bool damageable = true;

    public playerDamage PD;
    public HUDScript HUD;

    public int coinCount;

    public void Start(){
        passBrain();
    }

    public void passDamage(int damage){
        if (damageable){
            PD.takeDamage(damage);
        }
    }
    public void passBrain(){
        HUD.updateBrain();
    }
    public void passCoin(int numOfCoins){
        coinCount = numOfCoins + coinCount;
        HUD.UpdateCoin(coinCount);
    }
}
