using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

/// <summary>
/// The human player's body in the match. Its health and armour (0-1000) are the "PlayerHP" and
/// "PlayerArmor" properties of the player who owns it, the one value the HUD and every client
/// read.
/// </summary>
public class PlayerNetwork : Photon.MonoBehaviour {

	public PlayerWeapons playerWeapons;
	public FPSController fpsController;
	public float originWalkSpeed;
	public float originRunSpeed;
	public bool playerKilled;

	public float lb_health { get { return Property("PlayerHP"); } set { SetProperty("PlayerHP", value); } }
	public float armor { get { return Property("PlayerArmor"); } set { SetProperty("PlayerArmor", value); } }
	public bool ArmorAktif { get { return armor > 0; } }

	float Property(string key)
	{
		object value = photonView.owner.CustomProperties[key];
		return value == null ? 0 : (int)value;
	}

	void SetProperty(string key, float value)
	{
		Hashtable props = new Hashtable();
		props[key] = Mathf.Clamp((int)value, 0, 1000);
		photonView.owner.SetCustomProperties(props);
	}

	void Awake()
	{
		playerWeapons = GetComponent<PlayerWeapons>();
		fpsController = GetComponent<FPSController>();
		originWalkSpeed = fpsController.walkSpeed;
		originRunSpeed = fpsController.runSpeed;
	}

	// msg[0] is the damage.
	public void DamageGhost(float[] msg, Vector3 from)
	{
		TakeDamage(msg[0], -1, from);
	}

	public void DamageAI(float[] msg, int killerID, Vector3 from)
	{
		TakeDamage(msg[0], killerID, from);
	}

	// Armour takes the damage first, health the rest.
	void TakeDamage(float damage, int killerID, Vector3 from)
	{
		if (playerKilled)
			return;
		if (NGUI_Control.Static != null)
			NGUI_Control.Static.ShowDamageIndicator(from, transform);
		float absorbed = Mathf.Min(armor, damage);
		armor -= absorbed;
		lb_health -= damage - absorbed;
		if (lb_health > 0)
			return;
		playerKilled = true;
		// The HUD offers the respawn and forces it after its countdown.
		if (NGUI_Control.Static != null)
			NGUI_Control.Static.SpawnButtonlariniAcZorunlu();
		PlayerNetworkInfo killer = null;
		foreach (PlayerNetworkInfo info in FindObjectsOfType<PlayerNetworkInfo>())
			if (info.playerID == killerID) killer = info;
		// A bot's weapons come after the player's guns, as Enemy_TakeDamage numbers them.
		RoomController.Static.Kill(killerID, PhotonNetwork.player.ID, killer == null ? -1 : 5 + killer.weaponIndex);
	}

	public void RecoveryParticleRemote()
	{
		ParticleManager.Static.PlayRecoveryParticles();
	}
}
