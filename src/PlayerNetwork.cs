using UnityEngine;

/// <summary>
/// The human player's body in the match.
/// </summary>
public class PlayerNetwork : Photon.MonoBehaviour {

	public float lb_health = 1000f;
	public PlayerWeapons playerWeapons;

	// msg[0] is the damage.
	public void DamageGhost(float[] msg, Vector3 from)
	{
		lb_health = Mathf.Max(0f, lb_health - msg[0]);
	}

	public void DamageAI(float[] msg, int killerID, Vector3 from)
	{
		lb_health = Mathf.Max(0f, lb_health - msg[0]);
	}
}
