/*
 * Holds the player's weapon list and the selected index; the arrow keys cycle through it with
 * wraparound, and each change hands the new Weapon to PlayerMove and shows its name. buy appends a
 * weapon and reapplies the current index.
 */
using UnityEngine;

public class weaponStorage : MonoBehaviour
{
    public Weapon[] currentWeapons;

    public int activeWeaponNum;

    private Weapon activeWeapon;

    private int numberOfWeapons;
    private int maxArrayNum;

    public string activeWeaponName;

    public weaponNamePopUp weaponnamepopup;

    public PlayerMove Player;

    void Start()
    {
        UpdateWeapons();
    }
    void Update(){
        if (Input.GetKeyDown(KeyCode.DownArrow)){
            // maxArrayNum is set only by UpdateWeapons, so the call in Start must come first; with
            // 3 weapons it is 2, and Down from 0 wraps to 2.
            if (activeWeaponNum<=0){
                activeWeaponNum = maxArrayNum;
            }else{
                activeWeaponNum--;
            }
            UpdateWeapons();
        }
        if (Input.GetKeyDown(KeyCode.UpArrow)){
            if (activeWeaponNum>=maxArrayNum){
                activeWeaponNum = 0;
            }else{
                activeWeaponNum++;
            }
            UpdateWeapons();
        }
    }

    private void UpdateWeapons(){
        numberOfWeapons = currentWeapons.Length;
        activeWeapon = currentWeapons[activeWeaponNum];

        maxArrayNum = numberOfWeapons - 1;

        // name here is Weapon's own field, not the asset's name.
        activeWeaponName = activeWeapon.name;
        weaponnamepopup.Display();
        Player.updateActiveWeapon(activeWeapon);
    }

    public void buy(Weapon weaponToBuy){
        int PastLength = currentWeapons.Length;
        Weapon[] newWeaponsArray = new Weapon[PastLength + 1];

        for (int i=0; i < PastLength; i++){
            newWeaponsArray[i]=currentWeapons[i];
        }
        newWeaponsArray[PastLength] = weaponToBuy;

        currentWeapons = newWeaponsArray;
        UpdateWeapons();
    }
}
