/*
 * Shows weaponStorage's active weapon name in the active color, then sets it to the invisible
 * color after timeToDisappear seconds.
 */
using UnityEngine;
using TMPro;

public class weaponNamePopUp : MonoBehaviour
{
    public weaponStorage wStorage;
    public TextMeshProUGUI textMesh;
    public Color invisible;
    public Color active;
    public float timeToDisappear;
    void Start()
    {
        
    }

    public void Display()
    {
        textMesh.text = wStorage.activeWeaponName;
        textMesh.color = active;
        // Cancelling first restarts the timer on each switch, so rapid changes keep the name
        // visible.
        CancelInvoke("Disappear");
        Invoke("Disappear",timeToDisappear);
    }

    public void Disappear(){
        textMesh.color = invisible;
    }
}
