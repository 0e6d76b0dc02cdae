/*
 * Requests a banner or interstitial ad showDelay seconds after the object is enabled, but only
 * when the plugin is initialized and ads have not been removed.
 */
using UnityEngine;

[AddComponentMenu("UHMobileNative/Ads/Ad Simplifier")]

public class UHAdsSimplifier : MonoBehaviour {

    public UHAdUnitType type;

    public int index;

    [HideInInspector]
    public float showDelay;

    public void showAd()
    {
        Debug.Log(" UHD Trying to Load "+type.ToString()+" Ad"+(type == UHAdUnitType.Interstitial ? " for scene index "+ index : "."));
        switch (type)
        {
            case UHAdUnitType.Banner:
                if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) {
                    // Banners ignore index and always pass 0.
                    ConsoliAds.Instance.ShowBanner(0);
                }
                break;
            case UHAdUnitType.Interstitial:
                if (PluginsInitialization.isPluginInitialized && !PluginsInitialization.isRemoveAds) {
                    ConsoliAds.Instance.ShowInterstitial(index);
                }
                break;
            // Rewarded videos are accepted as a type but show nothing here.
            case UHAdUnitType.RewardedVideo:
                break;
            default:
                break;
        }
    }

    void OnEnable()
    {
        // Each enable schedules one more showAd call, so toggling the object repeatedly queues
        // repeated ad requests.
        Invoke("showAd",showDelay);
    }

}
