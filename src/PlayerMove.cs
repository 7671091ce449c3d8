/*
 * Drives the player each frame: horizontal input sets Rigidbody2D velocity, and the sprite and
 * shoot point turn to face the input. The player jumps when the ground flag set by groundDetection
 * allows it, an animation is picked, and an attack object is spawned for the active Weapon. It
 * also keeps the active checkpoint for respawning and a timed invincibility window, while Pause,
 * weaponStorage and playerDamage push state in through its public methods.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float speed = 1.0f;
    public float jumpPower = 1.0f;
    public float dropCounter = 0.01f;

    Rigidbody2D playerRB2D;
    Animator playerAnim;
    SpriteRenderer SprRnd;
    private bool ground;
    public GameObject shootPointMover;
    private bool isLeft;


    private const string IDLE = "idle";
    private const string RUN = "run";
    private const string JUMP = "jump";

    private string newAnim;
    private string currAnim;

    private bool attackPressed;
    private bool attacking;

    public GameObject shootPoint;
    public GameObject attacker;
    private GameObject zAttacker;
    public Weapon activeWeapon;
    public Weapon activeWeaponRec;
    public weaponStorage wStorage;

    public GameObject activeCheckpoint;

    public playerDamage playerHealth;

    public Pause pauseScript;
    public GameObject pauseScreen;

    /// <summary>
    /// Static, so every PlayerMove shares one pause flag; Pause sets it through isGamePaused.
    /// </summary>
    public static bool isPaused = false;

    public BoxCollider2D groundDetector;

    public PHitbox hitBox;
    public float invincibleTime;

    public bool isInvincible = false;

    public Color normal;
    public Color dim;
    // Start is called before the first frame update
    void Start()
    {
        playerRB2D = GetComponent<Rigidbody2D>();
        playerAnim = GetComponent<Animator>();
        SprRnd = GetComponent<SpriteRenderer>();
        // The inspector-assigned checkpoint starts with its flag shown, so updateCheckpoint can
        // later deactivate it.
        activeCheckpoint.GetComponent<checkPoint>().Activate();
    }

    void PlayAnimation(string newAnim){
        if (currAnim == newAnim){return;}
        playerAnim.Play(newAnim);
        currAnim = newAnim;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isPaused){
            // Only nonzero input overwrites the x velocity, so releasing the keys leaves
            // horizontal velocity to physics.
            if (Input.GetAxis("Horizontal")!=0){
            Vector2 newVelocity = playerRB2D.velocity;
            newVelocity.x = Input.GetAxis("Horizontal") * speed;
            playerRB2D.velocity = newVelocity;
        }

        if (Input.GetAxis("Horizontal")>0){
            SprRnd.flipX = false;
            // The shoot point turns 180 degrees only on an actual change of facing.
            if (isLeft){
                shootPointMover.transform.Rotate(0f,180f,0f);
            }
            isLeft = false;
        }

        if (Input.GetAxis("Horizontal")<0){
            SprRnd.flipX = true;
            if (!isLeft){
                shootPointMover.transform.Rotate(0f,180f,0f);
            }
            isLeft = true;
        }

        // ground comes only from groundDetection, so a jump works only after the detector reports
        // touching ground and before it reports leaving it.
        if (Input.GetKeyDown(KeyCode.Space) && ground){
            playerRB2D.AddForce(Vector3.up * jumpPower,ForceMode2D.Impulse);

        }

        if (Input.GetKeyDown(KeyCode.Return) && !isPaused){
            attackPressed = true;
        }

        if (attacking){
            PlayAnimation(activeWeapon.monkeyAnimatorName);
        }else{
            if (!ground){
                PlayAnimation(JUMP);
            }
            if (ground){
                if (Input.GetAxis("Horizontal") != 0){
                    PlayAnimation(RUN);
                }else{
                    PlayAnimation(IDLE);
                }
            }
        }

        if (attackPressed && !isPaused){
            attackPressed = false;
            // attacking blocks new spawns until the cooldown ends; a press during the cooldown is
            // dropped, since attackPressed was already cleared.
            if (!attacking){
                attacking = true;
                zAttacker = Instantiate(attacker,shootPoint.transform.position,Quaternion.identity);
                zAttacker.GetComponent<weaponInitiator>().currWeapon = activeWeapon;
                // isLeft is stored in the attack's right field, which weaponInitiator uses to
                // choose the projectile direction.
                zAttacker.GetComponent<weaponInitiator>().right = isLeft;

                // cooldownTime counts hundredths of a second here: a cooldownTime of 50 allows the
                // next attack after 0.5 s.
                Invoke("AttackComplete",activeWeapon.cooldownTime * (1f/100));
            }
        }
        }
        if (Input.GetKeyDown(KeyCode.Escape)){
            pauseScript.TogglePause(pauseScreen);
        }
        
    }

    void AttackComplete(){
        attacking = false;
    }

    public void updateActiveWeapon(Weapon activeWeaponRec){
        activeWeapon = activeWeaponRec;
    }

    public void updateCheckpoint(GameObject cPoint){
        // Re-entering the current checkpoint does nothing; a new one swaps the flag sprites,
        // becomes the respawn point and fully heals the player.
        if (cPoint != activeCheckpoint){
        checkPoint CHPscript = cPoint.GetComponent<checkPoint>();
        activeCheckpoint.GetComponent<checkPoint>().Deactivate();
        CHPscript.Activate();
        activeCheckpoint = cPoint;
        playerHealth.FullHeal();
        }
        
    }

    public void Die(){
        gameObject.transform.position = activeCheckpoint.transform.position;
    }

    public void groundDetection(bool isGrounded){
        ground = isGrounded;
    }

    public void TakeDamage(){
        hitBox.damageable = false;
        isInvincible = true;
        // invincibleTime counts tenths of a second: 15 gives 1.5 s in which the hitbox ignores
        // damage and the sprite is dimmed.
        Invoke("removeInvincible",invincibleTime * (1f/10));
        SprRnd.color = dim;
    }

    private void removeInvincible(){
        hitBox.damageable = true;
        isInvincible = false;
        SprRnd.color = normal;
    }

    public void isGamePaused(bool pause){
        isPaused = pause;
    }
}
