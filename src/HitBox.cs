using UnityEngine;

/// <summary>
/// One of the human player's hit boxes: a bot's hit on it hurts the player it belongs to.
/// </summary>
public class HitBox : MonoBehaviour {

	public void DamageFromAI(float[] msg, Vector3 point, int killerID, int weaponIndex)
	{
		GetComponentInParent<PlayerNetwork>().DamageAI(msg, killerID, point);
	}
}
