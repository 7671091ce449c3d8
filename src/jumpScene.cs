/*
 * Loads a scene by name, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class jumpScene : MonoBehaviour
{
    public void GoToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
