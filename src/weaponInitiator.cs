/*
 * Sets up one spawned attack from the Weapon that PlayerMove assigns right after Instantiate,
 * before Start runs. It applies art, release particles, ranged direction, gravity, scale and a
 * despawn timer, damages enemies it touches, and emits air-time particles at a rate counted in
 * frames.
 */
using UnityEngine;

public class weaponInitiator : MonoBehaviour
{

    public float projectileSpeed;
    

    public Rigidbody2D attackerRB2D;
    public Weapon currWeapon;

    public bool right;
    public weaponStorage wStorage;

    public BoxCollider2D BC2D;
    
    private Vector2 scale;
    private Vector2 SpriteScale;

    private int dropCounter;

    public SpriteRenderer SprRnd;

    public Transform spriteDisplay;

    void Start()
    {
        SprRnd.sprite = currWeapon.ammoArtwork;
        SprRnd.color = currWeapon.tint;

        for (int i = 0; i < currWeapon.ReleaseDropsOrParticles.Length; i++){
            Instantiate(currWeapon.ReleaseDropsOrParticles[i],gameObject.transform.position,Quaternion.identity);
        }

        dropCounter = currWeapon.airTimeParticleRate;

        if (currWeapon.isRange){
            // right holds PlayerMove's isLeft, so true sends the projectile along negative x, and
            // false sends it along positive x with the object turned 180 degrees.
            if (right){
            attackerRB2D.velocity = (transform.right * -currWeapon.projectileSpeed);
            }
            if(!right){
                attackerRB2D.velocity = (transform.right * currWeapon.projectileSpeed);
                gameObject.transform.Rotate(0f,180f,0f);
            }
        }

        if (currWeapon.gravityAffected){
            attackerRB2D.gravityScale = (10 * currWeapon.ammoWeight);
        }

        scale = new Vector2(currWeapon.hitBoxSizeX,currWeapon.hitBoxSizeY);
        // The object scales to hitBoxSizeX by hitBoxSizeY, and the sprite child's local scale is
        // those sizes times sizeOffset: sizes 2 and 1 with an offset of 0.5 give 1 by 0.5.
        SpriteScale = new Vector2(currWeapon.hitBoxSizeX * currWeapon.sizeOffset,currWeapon.hitBoxSizeY * currWeapon.sizeOffset);
        gameObject.transform.localScale = scale;
        spriteDisplay.localScale = SpriteScale;
        Invoke("Dissolve",currWeapon.despawnTime);
    }

    
    void OnTriggerEnter2D(Collider2D hitInfo){
        if (hitInfo.tag == "enemy"){
            enemyHealth enemy = hitInfo.GetComponent<enemyHealth>();

            if (currWeapon.isRange){
                // A ranged hit still deals damage after Dissolve, because Destroy takes effect at
                // the end of the frame.
                Dissolve();
            }
            for (int i = 0; i < currWeapon.hitDropsOrParticles.Length; i++){
            Instantiate(currWeapon.hitDropsOrParticles[i],gameObject.transform.position,Quaternion.identity);
        }

            enemy.TakeDamage(currWeapon.damage);
        }
        
    }

    void Dissolve(){
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 1){
            // A rate of 0 turns air-time particles off; otherwise dropCounter counts frames, so a
            // rate of 5 spawns them every fifth frame at normal time scale.
            if (currWeapon.airTimeParticleRate != 0){
            dropCounter--;
            if (dropCounter == 0){
                for (int i = 0; i < currWeapon.airTimeDropsOrParticles.Length; i++){
                Instantiate(currWeapon.airTimeDropsOrParticles[i],gameObject.transform.position,Quaternion.identity);
            }
                dropCounter = currWeapon.airTimeParticleRate;
            }
        }
        }
        
    }
}
