/*
 * Loads a Slider's value from PlayerPrefs under playerPrefName and writes it back through
 * SaveSlider; on first run it stores 1 and leaves the slider's own value unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class slide : MonoBehaviour
{
    public string playerPrefName;

    private Slider slider;

    void Start()
    {
        slider = GetComponent <Slider>();
        if (!PlayerPrefs.HasKey(playerPrefName))
        {
            PlayerPrefs.SetFloat(playerPrefName, 1);
        }else{
            slider.value = PlayerPrefs.GetFloat(playerPrefName);
        }
    }

    public void SaveSlider()
    {
        PlayerPrefs.SetFloat(playerPrefName, slider.value);
    }
}
