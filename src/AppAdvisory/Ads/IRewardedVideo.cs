/*
 * Rewarded video plugin contract to check readiness, cache, and show with a bool callback.
 */
using System;
namespace AppAdvisory.Ads {
	public interface IRewardedVideo : IIBase {
		bool IsReadyRewardedVideo();
		void CacheRewardedVideo();
		void ShowRewardedVideo(Action<bool> success);		
	}
}
