/*
 * Two editor tab choices, Welcome and AdsSettings, as an enumeration.
 */
using UnityEngine;

namespace AppAdvisory {
	public enum VSTab {
		Welcome, 
		AdsSettings
	}
}
