/*
 * Holds one weapon's data as an asset created from the editor menu. weaponInitiator reads its art,
 * particles, damage, speed, gravity and hitbox size when an attack spawns, and PlayerMove reads
 * its animation name and cooldownTime.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Weapon",menuName = "Weapon")]
public class Weapon : ScriptableObject
{
    /// <summary>
    /// new hides the inherited Object.name, so this field is separate from the asset's own name.
    /// </summary>
    new public string name;
    public string description;
    public bool isPurchasable;
    public bool isLootable;
    public int brainPiecesToUnlock;
    public int rarityOneToOneHundred;
    public int cost;
    public Sprite weaponArtwork;
    public Sprite ammoArtwork;
    public string monkeyAnimatorName;
    public float sizeOffset;
    public Color tint;

    public int damage;
    public GameObject[] ReleaseDropsOrParticles;
    public GameObject[] airTimeDropsOrParticles;
    public int airTimeParticleRate;
    public GameObject[] hitDropsOrParticles;
    public float despawnTime;

    public bool isRange;
    public float cooldownTime;
    public float projectileSpeed;
    public bool gravityAffected;
    public int ammoWeight;
    public int hitBoxSizeY;
    public int hitBoxSizeX;
}
