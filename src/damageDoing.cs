/*
 * Hurts anything tagged "player" that enters its trigger by passing the damage field, not
 * damageDone, to PHitbox, which drops it while the player is invincible.
 */
using UnityEngine;

public class damageDoing : MonoBehaviour
{
    public int damageDone;
    public BoxCollider2D BC2D;

    public int damage;

    private void OnTriggerEnter2D(Collider2D hitInfo){
        if (hitInfo.tag=="player"){
            hitInfo.GetComponent<PHitbox>().passDamage(damage);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
