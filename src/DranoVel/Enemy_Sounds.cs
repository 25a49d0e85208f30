/*
 * Plays an enemy's spawn, hit, attack and death clips on one AudioSource, driven by the
 * Enemy_Master on the same object. The spawn clip plays on enable, hit and death come through that
 * master's events, and attack plays when called from outside. The hit and death handlers are
 * subscribed in OnEnable and removed in OnDisable.
 */
using UnityEngine;

namespace DranoVel

{
	public class Enemy_Sounds : MonoBehaviour
	{
		public AudioSource _audioSource;
		public AudioClip spawn;
		public AudioClip hit;
		public AudioClip attack;
		public AudioClip death;
		private Enemy_Master enemyMaster;

		private void OnEnable()
		{
			SetInitialReferences();
			
			PlaySpawn();
			
			enemyMaster.EventEnemyDie += PlayDeath;
			enemyMaster.EventEnemyDeductHealth += PlayHit;
		}
		private void OnDisable()
		{
		SetInitialReferences();
			enemyMaster.EventEnemyDie -= PlayDeath;
			enemyMaster.EventEnemyDeductHealth -= PlayHit;
		}
		
		void SetInitialReferences ()
		{
			enemyMaster = GetComponent <Enemy_Master>();
		}
		
		void PlaySpawn ()
		{
			if (!_audioSource.isPlaying) 
        	{
				if (!enemyMaster.networked) //ONLINEDE SESLERI CAGIRMIYORUZ PHOTONVIEWDE SES TAGI OLANLARI CAGIRCAZ
				{	
					_audioSource.PlayOneShot(spawn);
				}	
        	}
		}

		public void PlayAttack ()
		{		
		_audioSource.PlayOneShot(attack);
		}

		/// <summary>
		/// The parameters are there only to match the health event's signature. A hit sound is
		/// skipped while any clip is still playing, so rapid hits don't stack.
		/// </summary>
		void PlayHit (int damage, int killerID, int killerTeamID, int weaponIndex, int multiplier)
		{	
			if (!_audioSource.isPlaying)
			{
				if (!enemyMaster.networked) 
				{
				_audioSource.PlayOneShot(hit);
				}
			}
		}

		void PlayDeath()
		{
			if (!enemyMaster.networked) //ONLINEDE SESLERI CAGIRMIYORUZ PHOTONVIEWDE SES TAGI OLANLARI CAGIRCAZ
			{	
				_audioSource.PlayOneShot(death);
			}	
		}
	}

}
