using UnityEngine;

/// <summary>
/// The player's first-person movement speeds.
/// </summary>
public class FPSController : MonoBehaviour {

	public float walkSpeed = 4f;
	public float runSpeed = 7f;
}
