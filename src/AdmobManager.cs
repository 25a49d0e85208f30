/*
 * Keeps one persistent object that loads a top banner, a centred 280x250 native express ad and an
 * interstitial through the Google Mobile Ads plugin. Start picks the unit IDs (real or test, by
 * the test flag) and then fires all three requests. When the banner or native ad reports a load, a
 * coroutine hides it again, and the native load also raises reklamHazir. The interstitial is shown
 * through an Android Java class rather than the loaded InterstitialAd field, and the public show,
 * hide and refresh methods only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System.Collections;
public class AdmobManager : MonoBehaviour
{
	public bool test;
	string adUnitId = string.Empty;
	string adUnitId_Native = "YOUR_NATIVE_AD_UNIT_ID";
	string adUnitId_Banner = "YOUR_BANNER_AD_UNIT_ID";
	string adUnitId_Interstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static AdmobManager Instance = null;
	/// <summary>
	/// The first instance becomes Instance and any later copy destroys its own GameObject. The
	/// object is then marked to survive scene loads.
	/// </summary>
	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else if (Instance != this)
		{
			Destroy(this.gameObject);
		}

		DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// The ID swap has to come before the three requests, because each one reads its ID field at
	/// the moment it builds its ad object.
	/// </summary>
	void Start()
	{
		if (test)
		{
			adUnitId_Native = "ca-app-pub-3940256099942544/2177258514";
			adUnitId_Banner = "ca-app-pub-3940256099942544/6300978111";
			adUnitId_Interstitial = "YOUR_TEST_INTERSTITIAL_AD_UNIT_ID";
		}
		RequestBanner();
		RequestNativeExpressAdView();
		RequestInterstitial();
	}
	float randomDelay;
	/// <summary>
	/// Only the native load callback sets this to true, and nothing in this class sets it back to
	/// false.
	/// </summary>
	public bool reklamHazir;
	IEnumerator ReklamKontrol()
	{
		yield return new WaitForSeconds(2);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(ReklamKontrol());
	}
	#region Interstitial

	InterstitialAd interstitial;
	/// <summary>
	/// Each call builds a new InterstitialAd and attaches the load and close handlers to it.
	/// ReklamYenile_Interstitial destroys the previous instance before calling this.
	/// </summary>
	void RequestInterstitial()
	{
		interstitial = new InterstitialAd(adUnitId_Interstitial);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.OnAdLoaded += ReklamYuklendi_interstitial;
		interstitial.OnAdClosed += ReklamKapatildi_interstitial;
		interstitial.LoadAd(request);
	}
	
	/// <summary>
	/// Uses the JNI bridge to call a static Java method with one string argument, so this only
	/// works on Android. The interstitial field is not touched here.
	/// </summary>
	public void Showinterstitial()
	{
		AndroidJavaClass adsClass = new AndroidJavaClass("com.crazy.craft.Ads");
		adsClass.CallStatic("showInterstitial", new object[]{
			"interResult"});
	}

	public void ReklamYuklendi_interstitial(object sender, System.EventArgs args)
	{
		Debug.Log("@@@@@@@Reklam Yuklendi interstitial");
	}

	public void ReklamKapatildi_interstitial(object sender, System.EventArgs args)
	{
		Debug.Log("@@@@@@@Reklam Kapatildi interstitial");
	}

	/// <summary>
	/// Waits half a second, destroys the current interstitial, waits again and then requests a
	/// fresh one.
	/// </summary>
	IEnumerator ReklamYenile_Interstitial()
	{
		yield return new WaitForSeconds(0.5f);
		interstitial.Destroy();
		yield return new WaitForSeconds(0.5f);
		RequestInterstitial();
		Debug.Log("RequestInterstitial tekrar yapildi");
	}

	public void AdmobGoster()
	{
		Debug.Log("@@@@@@@AdmobGoster");
	}
	#endregion
	#region Native

	NativeExpressAdView nativeExpressAdView;
	
	void RequestNativeExpressAdView()
	{
		StartCoroutine(RequestNativeExpressAdView_Coroutine());
	}
	IEnumerator RequestNativeExpressAdView_Coroutine()
	{
		nativeExpressAdView = new NativeExpressAdView(adUnitId_Native, new AdSize(280,250), AdPosition.Center);
		nativeExpressAdView.OnAdLoaded += ReklamYuklendiNative;
		nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// Runs each time a native view loads, so every reload hides the view again and keeps
	/// reklamHazir true.
	/// </summary>
	void ReklamYuklendiNative(object sender, System.EventArgs args)
	{
		Debug.Log("ReklamYuklendiNative CALLBACK");
		StartCoroutine(HideNative_Coroutine());
		reklamHazir = true;
	}
	/// <summary>
	/// Calls Hide at 0, 0.5 and 1 second after the load callback.
	/// </summary>
	IEnumerator HideNative_Coroutine()
	{
		nativeExpressAdView.Hide();
		yield return new WaitForSeconds(0.5f);
		nativeExpressAdView.Hide();
		yield return new WaitForSeconds(0.5f);
		nativeExpressAdView.Hide();
		yield return new WaitForSeconds(0.5f);
	}

	public void NativeYenile()
	{
		Debug.Log("@@@@@@@NativeYenile");
	}
	/// <summary>
	/// Rebuilds the view with the same size, position and load handler, so the new ad is also
	/// hidden when it loads.
	/// </summary>
	IEnumerator NativeYenile_Coroutine()
	{
		yield return new WaitForSeconds(0.1f);
		nativeExpressAdView.Destroy();
		yield return new WaitForSeconds(0.1f);
		nativeExpressAdView = new NativeExpressAdView(adUnitId_Native, new AdSize(280, 250), AdPosition.Center);
		nativeExpressAdView.OnAdLoaded += ReklamYuklendiNative;
		nativeExpressAdView.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowNative()
	{
		Debug.Log("@@@@@@@ShowNative");
	}

	public void HideNative()
	{
		Debug.Log("@@@@@@@HideNative");
	}
	#endregion
	#region Banner

	BannerView bannerView;
	void RequestBanner()
	{
		StartCoroutine(RequestBanner_Coroutine());
	}
	IEnumerator RequestBanner_Coroutine()
	{
		// Standard-size banner pinned to the top. A load failure is only logged, with the plugin's
		// message.
		bannerView = new BannerView(this.adUnitId_Banner, AdSize.Banner, AdPosition.Top);

		bannerView.OnAdLoaded += BannerYuklendi;
		bannerView.OnAdFailedToLoad += BannerFailed;
		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		yield return new WaitForSeconds(0.1f);
	}
	void BannerYuklendi(object sender, System.EventArgs args)
	{
		Debug.Log("BannerYUklendi CALLBACK");
		StartCoroutine(HideBanner_Coroutine());
	}
	void BannerFailed(object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log("Banner FAILED" + args.Message);
	}
	IEnumerator HideBanner_Coroutine()
	{
		bannerView.Hide();
		yield return new WaitForSeconds(0.5f);
		bannerView.Hide();
		yield return new WaitForSeconds(0.5f);
		bannerView.Hide();
		yield return new WaitForSeconds(0.5f);
	}

	public void ShowBanner()
	{
		Debug.Log("@@@@@@@ShowBanner");
	}

	public void HideBanner()
	{
		Debug.Log("@@@@@@@HideBanner");
	}

	public void RefreshBanner()
	{
		Debug.Log("@@@@@@@RefreshBanner");
	}
	/// <summary>
	/// Hides, destroys and recreates the banner with 0.1 s gaps between steps. The new view gets
	/// only the load handler and no failure handler.
	/// </summary>
	IEnumerator BannerYenile()
	{
		//Hide
		bannerView.Hide();
		yield return new WaitForSeconds(0.1f);
		
		//Destroy eski
		bannerView.Destroy();
		yield return new WaitForSeconds(0.1f);
		
		//Yeni banner olustur
		bannerView = new BannerView(this.adUnitId_Banner, AdSize.Banner, AdPosition.Top);
		
		bannerView.OnAdLoaded += BannerYuklendi;
		AdRequest request = new AdRequest.Builder().Build();
		
		bannerView.LoadAd(request);
	}
	#endregion
}
