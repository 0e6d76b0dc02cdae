// A plain stand-in for the ConsoliAds ad SDK, which can't be had here. It shows no ads: it logs
// what it would show or hide and keeps that where a test can read it.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;

    /// <summary>The billing plug-in that the purchase buttons go through.</summary>
    public Sdkbox.IAP m_purchaseHandler;

    public bool isBannerShown;
    /// <summary>The scene index of the last interstitial shown, or -1 when none was.</summary>
    public int shownInterstitial = -1;

    void Awake()
    {
        Instance = this;
    }

    public void ShowBanner(int index)
    {
        Debug.Log("ConsoliAds stand-in: banner " + index + " shown");
        isBannerShown = true;
    }

    public void HideBanner()
    {
        Debug.Log("ConsoliAds stand-in: banner hidden");
        isBannerShown = false;
    }

    public void ShowInterstitial(int index)
    {
        Debug.Log("ConsoliAds stand-in: interstitial " + index + " shown");
        shownInterstitial = index;
    }
}
