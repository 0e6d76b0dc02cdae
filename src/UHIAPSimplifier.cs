/*
 * Turns the attached Button into a purchase button for inAppItemName and hides it once its item is
 * owned, judged by the flags IAPHandler writes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[AddComponentMenu("UHMobileNative/InApp/InApp Simplifier")]

public class UHIAPSimplifier : MonoBehaviour {

    /// <summary>
    /// Product name passed to Purchase, and IAPHandler grants only RemoveAds, UnlockAll and
    /// UnlockVehicles.
    /// </summary>
    public string inAppItemName;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Debug.Log(" UHD Trying to purchase " + inAppItemName);
            ConsoliAds.Instance.m_purchaseHandler.Purchase(inAppItemName);
        });
    }

    void Update() {
        if (this.enabled == false)
        {
            return;
        }

        // Restores the in-memory ad-removal flag from the stored value every frame, so a flag
        // saved in an earlier session takes effect.
        if(PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            PluginsInitialization.isRemoveAds = true;
        }

        //To remove buttons that shouldn't be displayed

        if(this.gameObject.name == "RemoveAds")
        {
            if (PluginsInitialization.isRemoveAds)
            {
                gameObject.SetActive(false);
            }
        }
        if (this.gameObject.name == "UnlockVehicles")
        {
            if (PlayerPrefs.GetInt("UnlockVehicles") == 1)
            {
                gameObject.SetActive(false);
            }
        }

        if (this.gameObject.name == "UnlockAll")
        {
            // UnlockAll hides only once both the vehicles and ad removal are owned.
            if (PlayerPrefs.GetInt("UnlockVehicles") == 1 && PluginsInitialization.isRemoveAds)
            {
                gameObject.SetActive(false);
            }
        }

    }
}
