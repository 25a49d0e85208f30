using UnityEngine;

/// <summary>
/// Plays the game's interface sounds, each its own clip, on one AudioSource.
/// </summary>
public class SoundController : MonoBehaviour {

	public static SoundController Static;

	public AudioSource audioSource;
	public AudioClip clickSound;
	public AudioClip registerCash;
	public AudioClip metalHit;
	public AudioClip upgrade;
	public AudioClip upgradeFailed;
	public AudioClip equip;
	public AudioClip armory;
	public AudioClip casino;

	void Awake()
	{
		Static = this;
	}

	public void PlayClickSound() { audioSource.PlayOneShot(clickSound); }
	public void PlayRegisterCash() { audioSource.PlayOneShot(registerCash); }
	public void PlayMetalHit() { audioSource.PlayOneShot(metalHit); }
	public void PlayUpgrade() { audioSource.PlayOneShot(upgrade); }
	public void PlayUpgradeFailed() { audioSource.PlayOneShot(upgradeFailed); }
	public void PlayEquip() { audioSource.PlayOneShot(equip); }
	public void PlayArmory() { audioSource.PlayOneShot(armory); }
	public void PlayCasino() { audioSource.PlayOneShot(casino); }
}
