/*
 * Deletes every PlayerPrefs key, resetting all saved progress and settings at once.
 */
using UnityEngine;

public class clearStorage : MonoBehaviour
{
    public void eraseStorage(){
        PlayerPrefs.DeleteAll();
    }
}
