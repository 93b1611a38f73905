/*
 * Video ad plugin contract for readiness, caching, showing, and opened or closed notifications.
 */
namespace AppAdvisory.Ads {
	public interface IVideoAds : IIBase {
		bool IsReadyVideoAds();
		void CacheVideoAds();
		void ShowVideoAds();
		void NotifyVideoInterstitialOpened();
		void NotifyVideoInterstitialClosed();
	}
}
