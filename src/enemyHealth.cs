/*
 * Keeps an enemy's health, shown as "current/max" text, and destroys the enemy once damage brings
 * it to 0 or below; with maxHealth 100, a hit of 30 makes the label read "70/100".
 */
using UnityEngine;
using TMPro;

public class enemyHealth : MonoBehaviour
{
    private int currHealth;
    public int maxHealth = 100;

    public GameObject explode;

    public TextMeshPro damageIndicator;

    void Start()
    {
        currHealth = maxHealth;

        damageIndicator.text = currHealth.ToString() + "/" + maxHealth.ToString();
    }

    public void TakeDamage(int damage)
    {
        currHealth -= damage;

        damageIndicator.text = currHealth.ToString() + "/" + maxHealth.ToString();

        if (currHealth <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        Destroy(gameObject);

        
    }
}
