using UnityEngine;

/// <summary>
/// Counts the player's kills in the match, and the multi-kills (kills less than multiKillTime
/// apart) and headshots, for the end-of-match reward, and the XP each kill earns. The quests'
/// counters grow with them.
/// </summary>
public class RewardSystem : MonoBehaviour {

	public static RewardSystem Static;

	public float multiKillTime = 4f;
	const int KillXp = 20;
	public int killSayisi;
	public int doubleSayisi;
	public int tripleSayisi;
	public int quadroSayisi;
	public int pentaSayisi;
	public int headshotSayisi;
	private int seri;
	private float lastKill = -100f;

	void Awake()
	{
		Static = this;
	}

	public void KillEkle(bool headshot)
	{
		killSayisi++;
		Artir("Kill");
		// The XP the result screen shows and its bar adds.
		NGUI_Control.toplananXp += KillXp;
		PlayerPrefs.SetInt("ToplananEXP", PlayerPrefs.GetInt("ToplananEXP", 0) + KillXp);
		seri = Time.time - lastKill <= multiKillTime ? seri + 1 : 1;
		lastKill = Time.time;
		if (seri == 2) { doubleSayisi++; Artir("killDouble_Count"); }
		if (seri == 3) { tripleSayisi++; Artir("killTriple_Count"); }
		if (seri == 4) quadroSayisi++;
		if (seri == 5) pentaSayisi++;
		if (headshot) { headshotSayisi++; Artir("headshot_Count"); }
	}

	static void Artir(string key)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
	}

	public void RewardResetle()
	{
		killSayisi = doubleSayisi = tripleSayisi = quadroSayisi = pentaSayisi = headshotSayisi = 0;
		seri = 0;
	}
}
