using UnityEngine;

/// <summary>
/// The ranked-play progress.
/// </summary>
public class RankCounter : MonoBehaviour {

	public static int rankPrize;
}
