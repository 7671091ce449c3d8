using UnityEngine;

/// <summary>
/// This component holds no behaviour; every method is empty.
/// </summary>
public class damagePlayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        
    }

    
}
