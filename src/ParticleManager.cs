/*
 * Plays particle effects for other code through the static Static reference set in Awake. Blood
 * and concrete hits cycle through fixed pools, each with its own counter, so a new hit restarts
 * the next system in turn instead of creating one. The other effects activate their GameObject and
 * restart a single system.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {

    public static ParticleManager Static;

    public ParticleSystem[] bloodParticles;
    public ParticleSystem[] concreteParticles;

    public GameObject cashGO;
    public ParticleSystem cash;

    public GameObject confettiGO;
    public ParticleSystem confetti;

    public GameObject killCashGO;
    public ParticleSystem killCashParticle;

    public GameObject recoveryGO;
    public ParticleSystem recoveryParticle;

    public ParticleSystem levelUpParticle;


    private int bloodCounter;
    private int concreteCounter;

    void Awake()
    {
        // If more than one instance wakes, the last to run Awake becomes Static.
        Static = this;
    }

    public void BloodParticle(Vector3 point, Vector3 rotation){
		PlayFromPool(bloodParticles, ref bloodCounter, point, rotation);
	}
	
	
	/*
	* Play Corresponding Dirt Particles
	*/
	public void ConcreteParticle(Vector3 point, Vector3 rotation){
		PlayFromPool(concreteParticles, ref concreteCounter, point, rotation);
	}

	/// <summary>
	/// The counter wraps before indexing: with a pool of 3, calls use 0, 1, 2, and then 3 resets to
	/// 0. With an empty pool, indexing throws. Stop and Clear before Play make a reused system
	/// start over instead of continuing its last burst.
	/// </summary>
	void PlayFromPool(ParticleSystem[] pool, ref int counter, Vector3 point, Vector3 rotation){
		if(counter == pool.Length){
			counter = 0;
		}
		pool[counter].transform.position = point;
		// The rotation argument is used as a forward direction, not as Euler angles.
		pool[counter].transform.rotation = Quaternion.LookRotation(rotation);
		pool[counter].Stop();
		pool[counter].Clear();
		pool[counter].Play();
		counter++;
	}

    public void Cash()
    {
        cashGO.SetActive(true);
        cash.Stop();
        cash.Clear();
        cash.Play();
    }

    public void PlayConfetti()
    {
        confettiGO.SetActive(true);
        confetti.Stop();
        confetti.Clear();
        confetti.Play();
    }

    public void PlayKillCashParticles()
    {
        killCashGO.SetActive(true);
        killCashParticle.Stop();
        killCashParticle.Clear();
        killCashParticle.Play();
    }

    public void PlayRecoveryParticles()
    {
        recoveryGO.SetActive(true);
        recoveryParticle.Stop();
        recoveryParticle.Clear();
        recoveryParticle.Play();
    }

    public void PlayLevelUpParticles()
    {
        
        levelUpParticle.Stop();
        levelUpParticle.Clear();
        levelUpParticle.Play();
    }

}
