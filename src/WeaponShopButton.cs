/*
 * Fills the button's name, description and cost labels at Start from one entry of the
 * ArenaCombatControl weapons array, and clicking the button makes that entry the current weapon;
 * weaponNumber must index into weapons.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponShopButton : MonoBehaviour {
    public ArenaCombatControl characterLook;
    public int weaponNumber;
    public Text wepName;
    public Text description;
    public  Text cost;

    void Start () {
        setButton();
	}
	
	
	void Update () {
	
	}

    void setButton()
    {
        wepName.text = characterLook.weapons[weaponNumber].weaponName;
        description.text = characterLook.weapons[weaponNumber].weaponDescription;
        cost.text = characterLook.weapons[weaponNumber].cost.ToString();
    }

    public void OnClick()
    {
        characterLook.currentWeapon = weaponNumber;
    }
}
