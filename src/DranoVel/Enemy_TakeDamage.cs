/*
 * Forwards damage from a hit collider to the Enemy_Master found on this object or a parent, and on
 * death can switch that collider off. Each time the component is enabled, a local (non-networked)
 * enemy gets its collider enabled and a sleeping Rigidbody woken.
 */
using UnityEngine;

namespace DranoVel

{

	public class Enemy_TakeDamage : MonoBehaviour 
	{
		Enemy_Master enemyMaster;


		public bool shouldRemoveCollider;
		
		// Multipilers
		public int damageMultiplier = 1;
		
		private Collider _collider;
	
    
		void OnEnable () 
		{
			SetInitialReferences ();
			
			enemyMaster.EventEnemyDie += RemoveThis;
		}
    
		void OnDisable () 
		{
			enemyMaster.EventEnemyDie -= RemoveThis;
		}
		
		void SetInitialReferences ()
		{
			enemyMaster = transform.GetComponentInParent <Enemy_Master> ();
			if (GetComponent <Collider> () != null && !enemyMaster.networked )
			GetComponent <Collider> ().enabled = true;
				
				
				
					if (!enemyMaster.networked )
					{
					
						if (GetComponent<Rigidbody>() != null)
						{
							if (GetComponent<Rigidbody>().IsSleeping())
								{
									GetComponent<Rigidbody>().WakeUp(); //Rigidbodynin hareketi duruyorsa (nadiren oluyor ama) geri uyanmasi icin
								}
						}
					}
		}
		
		/// <summary>
		/// messages[0] is the damage and messages[1] the killer's team, both truncated to int. The
		/// killer ID and weapon come from the local player.
		/// </summary>
		public void ProcessDamage (float [] messages)
		{
		enemyMaster.CallEventEnemyDeductHealth((int)messages[0], PhotonNetwork.player.ID, (int)messages[1], GameSettings.rc.ourPlayer.playerWeapons.currentSelectedWeapon.wSettings.gunID, damageMultiplier); //ONLINE
		}

		public void ProcessDamageAI(float damage, int killerID, int killerTeamID, int weaponIndex)
		{
		// The weapon index is shifted by 5 before being passed on, so AI weapon 0 is reported as
		// 5.
		enemyMaster.CallEventEnemyDeductHealth((int)damage, killerID, killerTeamID, 5 + weaponIndex, damageMultiplier);
		}
		
		void RemoveThis ()
		{
		if (shouldRemoveCollider)
		{
			if (GetComponent <Collider> () != null)
			GetComponent <Collider> ().enabled = false;
			
			
				if (!enemyMaster.networked)
				{
				if (GetComponent<Rigidbody>() != null)
				GetComponent<Rigidbody>().Sleep();
				}
		}
		}
	}

}
