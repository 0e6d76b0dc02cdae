/*
 * Grants purchased items by product name by writing PlayerPrefs flags, which UHIAPSimplifier reads
 * to hide buttons for items already owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPHandler : MonoBehaviour
{
    public void Success(Sdkbox.Product product)
    {
        Debug.Log("Purchase Successful:" + product.name);

        // Unknown product names match no case and grant nothing, while "UnlockAll" grants both of
        // the other items.
        switch (product.name)
        {
            case "RemoveAds":
                RemoveAds();
                break;
            case "UnlockAll":
                RemoveAds();
                UnlockAllVehicles();
                break;

            case "UnlockVehicles":
                UnlockAllVehicles();
                break;
        }

    }

    public void RemoveAds() {
        PlayerPrefs.SetInt("RemoveAds",1);
        ConsoliAds.Instance.HideBanner();
        PluginsInitialization.isRemoveAds = true;
    }

    public void UnlockAllVehicles() {
        PlayerPrefs.SetInt("UnlockVehicles",1);
        // Marks Vehicle0 through Vehicle4 as unlocked.
        for (int i = 0; i < 5; i++) {
            PlayerPrefs.SetInt("Vehicle"+i,1);
        }
    }
}
