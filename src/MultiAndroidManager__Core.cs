using UnityEngine;

/// <summary>
/// The tab of the in-match menu that is showing.
/// </summary>
public class MultiAndroidManager__Core : MonoBehaviour {

	public static MultiAndroidManager__Core Instance;

	public int currentTap;

	void Awake()
	{
		Instance = this;
	}
}
