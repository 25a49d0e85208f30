using UnityEngine;

/// <summary>
/// One gun the player can carry: the first-person weapon that fires it.
/// </summary>
[System.Serializable]
public class WeaponSet {

	public WeaponScript firstPersonWeapon;
}

/// <summary>
/// The human player's guns: the primary and secondary equipped in the armory, one of them in
/// hand; the HUD's change-weapon button switches between them.
/// </summary>
public class PlayerWeapons : MonoBehaviour {

	// Indexed by armory gun index: secondaries 0-4, primaries 5-20 (as primaryWeapons[i - 5]).
	public WeaponSet[] primaryWeapons;
	public WeaponSet[] secondaryWeapons;
	public int selectedPrimary;
	public int selectedSecondary;
	public WeaponScript currentSelectedWeapon;
	private int switchIndex;

	void Start()
	{
		selectedPrimary = RoomController.Static.bm.selectedPrimary;
		selectedSecondary = RoomController.Static.bm.selectedSecondary;
		switchIndex = GameSettings.switchWeaponIndex;
		TakeWeapon(primaryWeapons[selectedPrimary].firstPersonWeapon);
	}

	void Update()
	{
		if (GameSettings.switchWeaponIndex == switchIndex)
			return;
		switchIndex = GameSettings.switchWeaponIndex;
		WeaponScript primary = primaryWeapons[selectedPrimary].firstPersonWeapon;
		TakeWeapon(currentSelectedWeapon == primary ? secondaryWeapons[selectedSecondary].firstPersonWeapon : primary);
	}

	void TakeWeapon(WeaponScript weapon)
	{
		if (currentSelectedWeapon != null)
			currentSelectedWeapon.gameObject.SetActive(false);
		currentSelectedWeapon = weapon;
		weapon.gameObject.SetActive(true);
	}

	/// <summary>Picks up the gun lying on the floor: it becomes the primary in hand.</summary>
	public void GetWeaponOnTheFloor(int gunIndex)
	{
		selectedPrimary = gunIndex - 5;
		TakeWeapon(primaryWeapons[selectedPrimary].firstPersonWeapon);
	}
}
