using UnityEngine;

/// <summary>
/// One of the human player's guns.
/// </summary>
public class WeaponScript : MonoBehaviour {

	public WeaponSettings wSettings;
}

/// <summary>
/// A gun's settings; gunID is its index in the armory.
/// </summary>
[System.Serializable]
public class WeaponSettings {

	public int gunID;
}
