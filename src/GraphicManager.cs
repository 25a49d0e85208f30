using UnityEngine;

/// <summary>
/// The graphics quality setting: its toggles show the saved level.
/// </summary>
public class GraphicManager : MonoBehaviour {

	public static GraphicManager Instance;

	public UIToggle[] qualityToggles;

	void Awake()
	{
		Instance = this;
	}

	public void ToogleUpdate()
	{
		int quality = PlayerPrefs.GetInt("GraphicQuality", 1);
		for (int i = 0; i < qualityToggles.Length; i++)
			qualityToggles[i].value = i == quality;
	}
}
