/*
 * Plays the game's interface and match sounds on demand from any script through the static Static
 * reference, which Awake sets. Each Play method fires its own inspector-assigned clip with
 * PlayOneShot on the shared audioSource, so quick repeats such as hit markers layer over each
 * other instead of cutting one another off. Looping background music has its own separate source,
 * music, which only BackgroundMusic_Singleplayer drives. Callers such as the coin rewards in
 * UnityAds and YildizVeCoinController depend on Awake having run first.
 */
using UnityEngine;

/// <summary>
/// Plays the game's interface sounds, each its own clip, on one AudioSource.
/// </summary>
public class SoundController : MonoBehaviour {

	/// <summary>
	/// Holds the last instance whose Awake ran, and stays null until one has, so any Play call made
	/// before that point throws.
	/// </summary>
	public static SoundController Static;

	/// <summary>
	/// A clip left unassigned in the inspector makes its matching Play method fail at runtime.
	/// </summary>
	public AudioSource audioSource;
	public AudioClip clickSound;
	public AudioClip registerCash;
	public AudioClip metalHit;
	public AudioClip upgrade;
	public AudioClip upgradeFailed;
	public AudioClip equip;
	public AudioClip armory;
	public AudioClip casino;
	public AudioClip victory;
	public AudioClip defeat;
	public AudioClip draw;
	public AudioClip time;
	public AudioClip lvlUp;
	public AudioClip hitMarker;
	public AudioClip hitMarker_Head;
	public AudioClip allStarsCollected;
	public AudioClip coinSeveral;
	public AudioClip health;
	public AudioClip negative;
	public AudioClip odul;
	public AudioClip pickUpAmmo;
	public AudioClip pickUpArmor;
	public AudioClip rank;
	public AudioClip rankStartDown;
	public AudioClip screenShot;
	public AudioClip singleplayerEndMusic;
	public AudioClip starFinish;
	public AudioClip tutor;
	public AudioSource music;
	public AudioClip singleplayerMusic;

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
	public void PlayVictory() { audioSource.PlayOneShot(victory); }
	public void PlayDefeat() { audioSource.PlayOneShot(defeat); }
	public void PlayDraw() { audioSource.PlayOneShot(draw); }
	public void PlayTime() { audioSource.PlayOneShot(time); }
	public void PlayLvlUp() { audioSource.PlayOneShot(lvlUp); }
	public void PlayHitMarker() { audioSource.PlayOneShot(hitMarker); }
	public void PlayHitMarker_Head() { audioSource.PlayOneShot(hitMarker_Head); }
	public void PlayAllStarsCollected() { audioSource.PlayOneShot(allStarsCollected); }
	public void PlayCoinSeveral() { audioSource.PlayOneShot(coinSeveral); }
	public void PlayHealth() { audioSource.PlayOneShot(health); }
	public void PlayNegative() { audioSource.PlayOneShot(negative); }
	public void PlayOdul() { audioSource.PlayOneShot(odul); }
	public void PlayPickUpAmmo() { audioSource.PlayOneShot(pickUpAmmo); }
	public void PlayPickUpArmor() { audioSource.PlayOneShot(pickUpArmor); }
	public void PlayRank() { audioSource.PlayOneShot(rank); }
	public void PlayRankStartDown() { audioSource.PlayOneShot(rankStartDown); }
	public void PlayScreenShot() { audioSource.PlayOneShot(screenShot); }
	/// <summary>
	/// This clip goes through audioSource as a one-shot, not through music, so
	/// BackgroundMusic_Singleplayer(false) cannot stop it.
	/// </summary>
	public void PlaySingleplayerEndMusic() { audioSource.PlayOneShot(singleplayerEndMusic); }
	public void PlayStarFinish() { audioSource.PlayOneShot(starFinish); }
	public void PlayTutor() { audioSource.PlayOneShot(tutor); }

	// The campaign's background music, on or off.
	public void BackgroundMusic_Singleplayer(bool on)
	{
		// The clip is set again on each call, so any clip put on music elsewhere gets replaced,
		// and Play restarts it from the beginning.
		music.clip = singleplayerMusic;
		if (on) music.Play(); else music.Stop();
	}
}
