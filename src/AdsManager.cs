/*
 * Enumerations choosing the ad network for each ad format, each with a NULL choice, plus privacy
 * and banner position.
 */
using UnityEngine;

public enum BannerNetwork {
	Admob, 
	NULL, 
}
	
public enum RewardedVideoNetwork {
	Admob,
	UnityAds,
	NULL,
}
	
public enum InterstitialNetwork {
	Admob, 
	NULL, 
}

public enum VideoNetwork {
	UnityAds,
	NULL,
}

public enum ChildrenPrivacy {
	ChildDirected,
	NotChildDirected,
	NONE,
}

public enum FacebookBannerPosition {
	Top,
	Bottom,
}
