/*
 * Handles pickups the player walks into, choosing one effect from a set of inspector flags.
 * Health, armor, ammo and money pickups apply their effect at once, play a sound and hide parent.
 * The two video flags instead show a UI button while the player is inside the trigger, and
 * OnTriggerExit hides it again. Amounts come from count, and ammo goes to the local player's
 * selected primary and secondary weapons through RoomController.
 */
using UnityEngine;
using System.Collections;

public class CollectAmmo : MonoBehaviour
{

    public bool moneyBagVideo;
    public bool healthKitVideo;
    public bool health;
    public bool armor;
    public bool ammo;
    public bool money;
    public int count;

    public GameObject parent;

    void Start()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // Only the first set flag is used, in the order health, armor, ammo, money, health-kit
            // video, money-bag video; with no flag set, nothing happens.
            if (health)
            {
                NGUI_Control.Static.Vampire(count);
                SoundController.Static.PlayHealth();
                parent.SetActive(false);
            }
            else if (armor)
            {
                NGUI_Control.Static.VampireArmor(count);
                SoundController.Static.PlayPickUpArmor();
                parent.SetActive(false);
            }
            else if (ammo)
            {
                // StartCoroutine runs RefillAmmo at once up to its first yield, so the refill is
                // finished before parent is deactivated on the following lines.
                StartCoroutine(RefillAmmo());
                SoundController.Static.PlayPickUpAmmo();
                parent.SetActive(false);
            }
            else if (money)
            {
                NGUI_Control.Static.OdulVerOyunIci(count);
                SoundController.Static.PlayRegisterCash();
                parent.SetActive(false);
            }
            else if (healthKitVideo)
            {
                // The video pickups leave parent active, so the button comes back each time the
                // player enters again.
                NGUI_Control.Static.healthKitButton.SetActive(true);
            }
            else if (moneyBagVideo)
            {
                NGUI_Control.Static.moneyBagVideoButton.SetActive(true);
            }
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            if(healthKitVideo)
            {
                // Uses the same flag order as OnTriggerEnter, so the button that was shown on
                // entry is the one hidden here.
                NGUI_Control.Static.healthKitButton.SetActive(false);
            }
            else if(moneyBagVideo)
            {
                NGUI_Control.Static.moneyBagVideoButton.SetActive(false);
            }
        }
    }

    IEnumerator RefillAmmo()
    {
        // Refills only when currentSelectedWeapon tests true; otherwise the coroutine just waits
        // one second and ends.
        if (RoomController.Static.ourPlayer.playerWeapons.currentSelectedWeapon)
        {
            RoomController.Static.ourPlayer.playerWeapons.primaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedPrimary].firstPersonWeapon.RefillAmmo();
            RoomController.Static.ourPlayer.playerWeapons.secondaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedSecondary].firstPersonWeapon.RefillAmmo();
            RoomController.Static.ourPlayer.playerWeapons.primaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedPrimary].firstPersonWeapon.RefillAmmo();
            RoomController.Static.ourPlayer.playerWeapons.secondaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedSecondary].firstPersonWeapon.RefillAmmo();
            RoomController.Static.ourPlayer.playerWeapons.primaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedPrimary].firstPersonWeapon.RefillAmmo();
            RoomController.Static.ourPlayer.playerWeapons.secondaryWeapons[RoomController.Static.ourPlayer.playerWeapons.selectedSecondary].firstPersonWeapon.RefillAmmo();
        }
        yield return new WaitForSeconds(1f);
    }
}
