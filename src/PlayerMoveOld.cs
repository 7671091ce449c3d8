/*
 * Moves the player from horizontal input, turns the sprite and shoot point, and jumps, setting the
 * "running" and "jumping" Animator bools directly. It judges ground from vertical velocity rather
 * than from a detector.
 */
using UnityEngine;

public class PlayerMoveOld : MonoBehaviour
{
    public float speed = 1.0f;
    public float jumpPower = 1.0f;

    Rigidbody2D playerRB2D;
    Animator playerAnim;
    SpriteRenderer SprRnd;
    private bool ground;
    public GameObject shootPointMover;
    private bool isLeft;
    // Start is called before the first frame update
    void Start()
    {
        playerRB2D = GetComponent<Rigidbody2D>();
        playerAnim = GetComponent<Animator>();
        SprRnd = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Horizontal")!=0){
            Vector2 newVelocity = playerRB2D.velocity;
            newVelocity.x = Input.GetAxis("Horizontal") * speed;
            playerRB2D.velocity = newVelocity;

            // "running" follows the input here, but the check below clears it again in any frame
            // whose x velocity reads exactly 0.
            playerAnim.SetBool("running",true);
        }else{
            playerAnim.SetBool("running",false);
        }

        if (playerRB2D.velocity.x == 0){
            playerAnim.SetBool("running",false);
        }

        if (Input.GetAxis("Horizontal")>0){
            SprRnd.flipX = false;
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
            
        // Any frame with y velocity exactly 0 counts as grounded and allows a jump, whether or not
        // the body is standing on anything.
        if (playerRB2D.velocity.y == 0){
            ground = true;
            playerAnim.SetBool("jumping",false);
        }

        if (Input.GetKeyDown(KeyCode.Space) && ground){
            playerAnim.SetBool("jumping",true);
            ground = false;
            playerRB2D.AddForce(Vector3.up * jumpPower,ForceMode2D.Impulse);

        }
    }
}
