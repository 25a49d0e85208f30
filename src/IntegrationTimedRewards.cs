using UnityEngine;

/// <summary>
/// The timed rewards' countdown texts, shown by the armory.
/// </summary>
public class IntegrationTimedRewards : MonoBehaviour {

	public static IntegrationTimedRewards Static;

	public string timeString_Weapon = "";

	void Awake()
	{
		Static = this;
	}
}
