using UnityEngine;

/// <summary>
/// The banner ad, kept away during the tutorial.
/// </summary>
public class BannerConnect : MonoBehaviour {

	public static BannerConnect Static;

	void Awake()
	{
		Static = this;
	}

	public void TutorialCompleted()
	{
		AdmobManager.Instance.ShowBanner();
	}
}
