/*
 * Tracks health and lives: damage lowers health and redraws the hearts. Reaching 0 respawns the
 * player at the checkpoint, refills health and spends a life. The lives icon switches to the low
 * sprite at one life, and at zero the "Hub World" scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class playerDamage : MonoBehaviour
{
    public GameObject player;
    public PlayerMove playerMove;
    public int maxHealth;

    private int currHealth;

    public heartSpawner heartSpawn;

    public int lifeCounter;

    public HUDScript HUD;

    public jumpScene sceneJump;

    public GameObject livesHead;
    public Sprite livesLow;
    public Sprite regularLives;

    private void Start(){
        FullHeal();
        HUD.updateLives(lifeCounter);
    }

    public void takeDamage(int heartsTaken){
        currHealth = currHealth - heartsTaken;
        heartSpawn.healthChange(currHealth);
        if (currHealth<=0){
            playerMove.Die();
            FullHeal();
            lifeCounter--;
            HUD.updateLives(lifeCounter);

            areLivesOut();
        }
        // Invincibility starts after every hit, including one that cost a life.
        playerMove.TakeDamage();
    }

    public void Heal(int healingNum){
        // Healing past the cap clamps to maxHealth: with max 5, health 4 and a heal of 3, FullHeal
        // sets 5.
        if (healingNum+currHealth > maxHealth){
            FullHeal();
        }else{
            currHealth = currHealth + healingNum;
            heartSpawn.healthChange(currHealth);
        }
    }

    public void FullHeal(){
            currHealth = maxHealth;
            heartSpawn.healthChange(currHealth);
    }

    public void instaDeath(){
        lifeCounter--;
        FullHeal();
        HUD.updateLives(lifeCounter);
        playerMove.Die();

        areLivesOut();
    }

    private void areLivesOut(){
        if (lifeCounter == 1){
            livesHead.GetComponent<Image>().sprite = livesLow;
        }else if (lifeCounter == 0){
            sceneJump.GoToScene("Hub World");
        }else{
            livesHead.GetComponent<Image>().sprite = regularLives;
        }
    }
}
