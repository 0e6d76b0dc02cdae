/*
 * Builds the scene once from start to end and logs each result. It starts the plugins first, then
 * creates a banner and an interstitial. Next it clicks and updates each purchase button and clicks
 * the restore button. Last it opens level select and drags its panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part and each job once, printing what Debug.Log and the stand-ins print.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Debug.Log("-- Plugins started");
        Scene.Plugins();

        Debug.Log("-- Ads");
        Scene.Ad(UHAdUnitType.Banner, 0);
        Scene.Ad(UHAdUnitType.Interstitial, 1);

        Debug.Log("-- Purchases");
        foreach (string item in new[] { "RemoveAds", "UnlockVehicles", "UnlockAll" })
        {
            Button button = Scene.PurchaseButton(item);
            button.onClick.Invoke();
            button.gameObject.SendMessage("Update");
            Debug.Log(item + " button shown: " + button.gameObject.activeSelf);
        }
        Scene.RestoreButton().onClick.Invoke();

        Debug.Log("-- Level select, 3 unlocked");
        // Set before the level select screen is built and started.
        PlayerPrefs.SetInt("Unlocked", 3);
        ScrollerHandler scroller = Scene.LevelSelect();
        scroller.gameObject.SendMessage("Update");
        Debug.Log("Level " + (PlayerPrefs.GetInt("Levels") + 1) + " selected");
        Debug.Log("Panel dragged to x -1300 and let go");
        // Levels sit 400 apart, so a panel at -1300 puts Level 4 (x 1200, shown at -100) nearest
        // the centre at 0. 120 frames of 1/60 s give it two seconds to settle.
        Scene.Drag(scroller, -1300, 120);
        Debug.Log("Panel settled at x " + scroller.panel.anchoredPosition.x + ", level " + (PlayerPrefs.GetInt("Levels") + 1) + " selected, select button shown: " + scroller.select_button.activeSelf);
    }
}
