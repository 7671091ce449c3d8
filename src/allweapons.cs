using UnityEngine;

/// <summary>
/// Holds a list of weapons; no method here reads it.
/// </summary>
public class allweapons : MonoBehaviour
{
    public Weapon[] Weapons;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
