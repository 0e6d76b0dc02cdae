using UnityEngine;

/// <summary>
/// Started by the scene: marks the ad and billing plugins ready and loads a bought ad removal.
/// </summary>
public class PluginsInitialization : MonoBehaviour
{
    public static bool isPluginInitialized;
    public static bool isRemoveAds;

    void Start()
    {
        isPluginInitialized = true;
        isRemoveAds = PlayerPrefs.GetInt("RemoveAds") == 1;
    }
}
