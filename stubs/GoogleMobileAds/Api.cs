// Stand-in for the Google Mobile Ads SDK: every ad loads at once and shows nothing.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, Center }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		public int Width { get; private set; }
		public int Height { get; private set; }
		public AdSize(int width, int height) { Width = width; Height = height; }
	}

	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public abstract class AdView
	{
		public event EventHandler<EventArgs> OnAdLoaded;
		/// <summary>
		/// Fires OnAdLoaded at once, within this call, unlike the real SDK, which loads
		/// asynchronously and may fail.
		/// </summary>
		public void LoadAd(AdRequest request) { if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty); }
		public void Destroy() { }
	}

	public class InterstitialAd : AdView
	{
		public event EventHandler<EventArgs> OnAdClosed;
		public InterstitialAd(string adUnitId) { }
		/// <summary>
		/// Closes at once without showing anything.
		/// </summary>
		public void Show() { if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty); }
	}

	public class BannerView : AdView
	{
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public BannerView(string adUnitId, AdSize size, AdPosition position) { }
		public void Hide() { }
	}

	public class NativeExpressAdView : AdView
	{
		public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) { }
		public void Hide() { }
	}
}
