/*
 * Per-weapon settings that Mob.GetWeaponIndex copies into an enemy's attack and sound components.
 */
using UnityEngine;

public class Enemy_Weapon : MonoBehaviour {

	public MeshRenderer muzzleFlash;
	public AudioClip fireSound;
	public int damage;
	public int bulletClip;
	public float attackRate = 0.1f;
	
	
	void Start () {
	
	}
	
	
}
