using UnityEngine;

/// <summary>
/// The player's first-person movement: its speeds, and the HUD's Jump and Aim buttons.
/// </summary>
public class FPSController : MonoBehaviour {

	public float walkSpeed = 4f;
	public float runSpeed = 7f;
	public float jumpSpeed = 8f;
	public float gravity = 20f;
	float upSpeed, groundY;

	// A jump lifts the body until it lands where it left the ground; aiming opens the sniper scope
	// or closes it (AimKapat aims again).
	void Update()
	{
		if (GameSettings.mobileJumping && upSpeed == 0f)
		{
			groundY = transform.position.y;
			upSpeed = jumpSpeed;
		}
		GameSettings.mobileJumping = false;
		if (upSpeed != 0f)
		{
			upSpeed -= gravity * Time.deltaTime;
			transform.position += Vector3.up * upSpeed * Time.deltaTime;
			if (transform.position.y <= groundY)
			{
				transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
				upSpeed = 0f;
			}
		}
		if (GameSettings.mobileAiming)
		{
			GameSettings.mobileAiming = false;
			NGUI_Control.Static.sniperScope.SetActive(!NGUI_Control.Static.sniperScope.activeSelf);
		}
	}
}
