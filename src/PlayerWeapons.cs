using UnityEngine;

/// <summary>
/// The human player's guns.
/// </summary>
public class PlayerWeapons : MonoBehaviour {

	public WeaponScript currentSelectedWeapon;
}
