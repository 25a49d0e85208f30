using System.Collections;
using UnityEngine;
using DranoVel;

/// <summary>
/// A gun in the player's hand: fires while the fire button is held, spending the clip, and
/// reloads from the reserve when asked or when the clip is empty.
/// </summary>
public class WeaponScript : MonoBehaviour {

	public int weaponIndex;
	public int silahLevel;
	public float damage = 34f;
	public float range = 300f;
	public Transform firePoint;
	public WeaponSettings wSettings;
	private float nextFire;
	private bool reloading;

	/// <summary>The gun's figures are the armory's; each upgrade level adds its damage.</summary>
	void Start()
	{
		silahLevel = PlayerPrefs.GetInt("SilahSeviye" + weaponIndex, 0);
		WeaponStats stats = NGUI_Control.Static.weaopanStats[weaponIndex];
		damage = stats.damage;
		for (int i = 0; i < silahLevel; i++)
			damage += stats.upgradeDamage[i];
		wSettings.bulletsPerClip = wSettings.clipSize = stats.capacity;
		wSettings.reserveBullets = wSettings.maxReserve = stats.maxCapacity;
		wSettings.fireRate = 1f / stats.fireRate;
	}

	void OnDisable()
	{
		reloading = false;
	}

	void Update()
	{
		if (GetComponentInParent<PlayerNetwork>().playerKilled)
			return;
		if (GameSettings.mobileReloading)
		{
			GameSettings.mobileReloading = false;
			Reload();
		}
		if (!GameSettings.mobileFiring || reloading || Time.time < nextFire)
			return;
		if (wSettings.bulletsPerClip > 0)
			Fire();
		else
			Reload();
	}

	void Fire()
	{
		nextFire = Time.time + wSettings.fireRate;
		wSettings.bulletsPerClip--;
		RaycastHit hit;
		if (!Physics.Raycast(firePoint.position, firePoint.forward, out hit, range))
			return;
		Enemy_TakeDamage enemy = hit.collider.GetComponent<Enemy_TakeDamage>();
		// Friendly bots' hit boxes are tagged "Dost" and are not hurt.
		if (enemy != null && hit.collider.CompareTag("HitBox"))
		{
			// As ProcessDamage reads it: the damage, then the shooter's team.
			enemy.ProcessDamage(new float[] { damage, GameSettings.ourTeam });
			bool head = enemy.damageMultiplier > 1;
			NGUI_Control.Static.StartAimHitEffect(head);
			NGUI_Control.Static.Hud_Text_Goster("" + (int)(damage * enemy.damageMultiplier), head);
			// The damage quest counts what the player deals.
			PlayerPrefs.SetInt("damage_Count", PlayerPrefs.GetInt("damage_Count", 0) + (int)damage);
			ParticleManager.Static.BloodParticle(hit.point, hit.normal);
		}
		else
		{
			ParticleManager.Static.ConcreteParticle(hit.point, hit.normal);
		}
	}

	void Reload()
	{
		if (reloading || wSettings.reserveBullets <= 0 || wSettings.bulletsPerClip >= wSettings.clipSize)
			return;
		StartCoroutine(Reloading());
	}

	IEnumerator Reloading()
	{
		reloading = true;
		yield return new WaitForSeconds(wSettings.reloadTime);
		int moved = Mathf.Min(wSettings.clipSize - wSettings.bulletsPerClip, wSettings.reserveBullets);
		wSettings.bulletsPerClip += moved;
		wSettings.reserveBullets -= moved;
		reloading = false;
	}

	public void RefillAmmo()
	{
		wSettings.reserveBullets = wSettings.maxReserve;
	}
}

/// <summary>
/// A gun's ammunition and timing; gunID is its index in the armory.
/// </summary>
[System.Serializable]
public class WeaponSettings {

	public int gunID;
	public int bulletsPerClip = 30;
	public int clipSize = 30;
	public int reserveBullets = 90;
	public int maxReserve = 90;
	public float fireRate = 0.1f;
	public float reloadTime = 2f;
}
