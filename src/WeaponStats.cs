/// Stats of one weapon, filled in the inspector
[System.Serializable]
public class WeaponStats {
	public string weaponName;           //shown on the shop button
	public string weaponDescription;    //shown on the shop button
	public int cost;                    //price
	public float attackSpeed;           //seconds between attacks
}
