using UnityEngine;

/// <summary>
/// A gun lying on the campaign map (gunID is its armory index): while the player stands at it,
/// the HUD offers to pick it up.
/// </summary>
public class WeaponOnTheFloor : MonoBehaviour {

	public int gunID;

	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
			NGUI_Control.Static.GetWeaponButton(true, gunID);
	}

	void OnTriggerExit(Collider col)
	{
		if (col.CompareTag("Player"))
			NGUI_Control.Static.GetWeaponButton(false, gunID);
	}
}
