/*
 * Runs a 20-minute cooldown for one rewarded-video button, persisting the last watch time in
 * PlayerPrefs under "LastVideoSave" plus id. Instances are chained through sonrakiTimedVideo, and
 * the siradaki flag decides which ready button is enabled. A polling coroutine updates the
 * countdown label every 0.1 s.
 */
using System;
using System.Collections;
using UnityEngine;

public class TimedVideo : MonoBehaviour {

	public float msToWait = 1000f;
	public UILabel videoTimer;
	public UIButton videoButton;

	ulong lastVideoOpen;
	public int id;
	public bool siradaki;
	public TimedVideo sonrakiTimedVideo;
	void Start () 
	{
		// The default "0" makes the elapsed time huge, so a button that has never been watched
		// starts out ready.
		lastVideoOpen = ulong.Parse(PlayerPrefs.GetString("LastVideoSave"+id, "0"));
		// Overrides the inspector value: 20*60*1000 = 1,200,000 ms.
		msToWait = 20*60*1000;
	
		if(!IsChestReady())
		{
			videoButton.isEnabled = false;
		}
	}


	void OnEnable()
	{
		// Starts a fresh polling loop each time the object is enabled. The old loop goes on while
		// only this component is disabled, so it is stopped first.
		StopAllCoroutines();
		StartCoroutine(TimeUpdate());
	}
	
	/// <summary>
	/// Reschedules itself after each pass. Work happens only while the button is disabled, so an
	/// enabled button is left alone.
	/// </summary>
	IEnumerator TimeUpdate()
	{
		if (UnityAds.Static.gostermeyeHazir)
		{
			if (videoButton.isEnabled == false)
			{
				if (IsChestReady())
				{
			
					if (siradaki == true)
					{
						videoButton.isEnabled = true;
					
					}
					else
					{
						videoButton.isEnabled = false;
					}

					yield return null;
				}
				else
				{
					// Ticks are 100 ns units, and dividing by TicksPerMillisecond (10,000) gives
					// milliseconds. Math.Max clamps a future timestamp to zero elapsed.
					ulong diff = (ulong)Math.Max(DateTime.Now.Ticks - (long)lastVideoOpen, 0) / TimeSpan.TicksPerMillisecond;

					float leftTimeToReadyMS = (msToWait - diff);
					float leftTimeToReady = leftTimeToReadyMS / 1000;

					string text = string.Empty;
					// Example: 90 s after watching, 1,110 s are left, so hours are 0, minutes
					// 1110/60 = 18 and seconds 1110%60 = 30, giving "0:18:30".
					text += (int)((leftTimeToReady / 3600)) + ":";
					leftTimeToReady -= ((int)leftTimeToReady / 3600) * 3600;
					text += ((int)leftTimeToReady / 60).ToString("00") + ":";
					text += ((int)leftTimeToReady % 60).ToString("00") + "";
				
					videoTimer.text = text;
				}
			}
		}
		else
		{
			videoButton.isEnabled = false;
		}
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(TimeUpdate());
	}

	/// <summary>
	/// Stores the watch time before the ad plays, so the cooldown starts at once, then passes the
	/// turn to the next video.
	/// </summary>
	public void WatchVideo()
	{

		UI_Tutorial.Static.FreeCoinTutorCompleted();
		lastVideoOpen = (ulong)DateTime.Now.Ticks;
		PlayerPrefs.SetString("LastVideoSave" + id, lastVideoOpen.ToString());
		videoButton.isEnabled = false;
		siradaki = false;
		UnityAds.Static.VideoReklamiGosterMoney(id);
		if (sonrakiTimedVideo != null)
		{
			sonrakiTimedVideo.siradaki = true;
		}
	}
	
	public bool IsChestReady()
	{
		ulong diff = (ulong)Math.Max(DateTime.Now.Ticks - (long)lastVideoOpen, 0) / TimeSpan.TicksPerMillisecond;
		// The button is ready once the elapsed time exceeds msToWait. While ready, only id 0
		// claims the turn itself and the next video loses it. While cooling down, the turn goes to
		// the next video.
		if ((msToWait - diff) / 1000 < 0)
		{
			videoTimer.text = "领取"; 
			if (id == 0)
			{
				siradaki = true;
			}
			if (sonrakiTimedVideo != null)
			{
				sonrakiTimedVideo.siradaki = false; 
			}
		
			return true;
	    }
		if (sonrakiTimedVideo != null)
		{
			sonrakiTimedVideo.siradaki = true;
		}
		siradaki = false;
		return false;
	}
}
