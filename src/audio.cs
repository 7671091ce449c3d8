using UnityEngine;

/// <summary>
/// Holds an AudioSource reference and no behaviour.
/// </summary>
public class audio : MonoBehaviour
{

    public AudioSource audioSrc; 
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
