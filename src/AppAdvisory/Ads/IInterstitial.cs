/*
 * Interstitial ad plugin contract with separate ready, cache and show calls for a regular ad and a
 * startup ad. Each show call passes a bool to its callback.
 */
using System;
namespace AppAdvisory.Ads {
	public interface IInterstitial : IIBase {
		bool IsReadyInterstitial();
		bool IsReadyInterstitialStartup();
		void CacheInterstitial();
		void CacheInterstitialStartup();
		void ShowInterstitial (Action<bool> succes);
		void ShowInterstitialStartup (Action<bool> succes);
		void NotifyInterstitialOpened();
		void NotifyInterstitialClosed();
	}
}
