using UnityEngine;

/// <summary>
/// A bot soldier's animation.
/// </summary>
public class SoldierAnimation : MonoBehaviour {
}
