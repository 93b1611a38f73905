// Stand-ins for the outside packages that src/ calls: the ad service (AppAdvisory.Ads), the
// first-person controller (vp_*) and its input bridge (UFPSControlFreak2Input), and the names that
// GoogleMobileAds and DigitalOpus signatures use. Not the makers' code: written from this
// project's callers. The ad service is not rebuilt: videos always play to their end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AppAdvisory.Ads
{
    /// <summary>The one T, made when first asked.</summary>
    public class Singleton<T> where T : new()
    {
        static T one;

        public static T instance => one == null ? one = new T() : one;
    }

    public class AdsManager
    {
        public void ShowInterstitial() => Debug.Log("[ads] interstitial shown");

        public void ShowRewardedVideo(Action<bool> success)
        {
            Debug.Log("[ads] rewarded video played to its end");
            success(true);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}

namespace DigitalOpus.MB.Core
{
    public class ShaderTextureProperty { }
}

/// <summary>A weapon type of the first-person controller.</summary>
public class vp_UnitBankType : UnityEngine.Object
{
    public vp_UnitBankType(string name) { this.name = name; }
}

/// <summary>The player's weapon slots: each holds a weapon type and its ammo.</summary>
public class vp_PlayerInventory : MonoBehaviour
{
    public readonly Dictionary<int, (vp_UnitBankType type, int ammo)> Slots = new Dictionary<int, (vp_UnitBankType, int)>();
    public int WieldedSlot = -1;

    public bool TryGiveUnitBank(vp_UnitBankType type, int ammo, int slot)
    {
        if (type == null) return false;
        Slots[slot] = (type, ammo);
        return true;
    }
}

public class vp_FPController : MonoBehaviour { }

public class vp_UIControl { }

public class vp_Touch { }

/// <summary>The input bridge: FPPlayer.SetWeapon.TryStart(slot) wields the weapon in that slot.</summary>
public class UFPSControlFreak2Input : MonoBehaviour
{
    public class PlayerEvents
    {
        public WeaponActivity SetWeapon;
    }

    public class WeaponActivity
    {
        readonly vp_PlayerInventory inventory;

        public WeaponActivity(vp_PlayerInventory inventory) { this.inventory = inventory; }

        public bool TryStart(int slot)
        {
            if (inventory == null || !inventory.Slots.ContainsKey(slot)) return false;
            inventory.WieldedSlot = slot;
            return true;
        }
    }

    public PlayerEvents FPPlayer => new PlayerEvents { SetWeapon = new WeaponActivity(GetComponent<vp_PlayerInventory>()) };
}
