/*
 * Builds the scene through Scene and checks ads, purchases, restore and level select against
 * PlayerPrefs and object state. Plugins must be built before anything that reads
 * ConsoliAds.Instance or the PluginsInitialization flags. Test parallelization is turned off
 * because these values are static and shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share static state (PlayerPrefs, ConsoliAds.Instance, PluginsInitialization).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the scene that the example builds; the static state is reset before each test.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // xUnit creates a new instance for each test, so this runs before every test.
        Reset();
    }

    private static void Reset()
    {
        PlayerPrefs.DeleteAll();
        ConsoliAds.Instance = null;
        PluginsInitialization.isPluginInitialized = false;
        PluginsInitialization.isRemoveAds = false;
    }

    [Fact]
    public void AdsShowOnlyOnceStartedAndNotRemoved()
    {
        ConsoliAds ads = Scene.Plugins();
        Scene.Ad(UHAdUnitType.Banner, 0);
        Scene.Ad(UHAdUnitType.Interstitial, 2);
        Assert.True(ads.isBannerShown);
        Assert.Equal(2, ads.shownInterstitial);

        // Reset between cases in one test, since Plugins sets the static instance and flags again.
        Reset();
        PlayerPrefs.SetInt("RemoveAds", 1);
        ads = Scene.Plugins();
        Scene.Ad(UHAdUnitType.Banner, 0);
        Scene.Ad(UHAdUnitType.Interstitial, 2);
        Assert.False(ads.isBannerShown);
        // -1 is the stub's value for "no interstitial shown".
        Assert.Equal(-1, ads.shownInterstitial);

        Reset();
        // Only Awake runs here. With no PluginsInitialization started, isPluginInitialized stays
        // false, and neither ad shows.
        GameObject notStarted = new GameObject("Plugins");
        ads = notStarted.AddComponent<ConsoliAds>();
        notStarted.SendMessage("Awake");
        Scene.Ad(UHAdUnitType.Banner, 0);
        Scene.Ad(UHAdUnitType.Interstitial, 2);
        Assert.False(ads.isBannerShown);
        Assert.Equal(-1, ads.shownInterstitial);
    }

    [Fact]
    public void UnpaidPurchaseGrantsNothing()
    {
        Scene.Plugins();
        Button button = Scene.PurchaseButton("RemoveAds");
        // acceptsPayment is left false, so the stub's Purchase logs and returns without raising
        // onSuccess.
        button.onClick.Invoke();
        button.gameObject.SendMessage("Update");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void PaidUnlockAllGrantsEverythingAndHidesItsButton()
    {
        ConsoliAds ads = Scene.Plugins();
        Scene.Ad(UHAdUnitType.Banner, 0);
        // Set after Plugins, since m_purchaseHandler is created and assigned there.
        ads.m_purchaseHandler.acceptsPayment = true;
        Button button = Scene.PurchaseButton("UnlockAll");
        button.onClick.Invoke();
        foreach (string key in new[] { "RemoveAds", "UnlockVehicles", "Vehicle0", "Vehicle1", "Vehicle2", "Vehicle3", "Vehicle4" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.False(ads.isBannerShown);
        Assert.True(PluginsInitialization.isRemoveAds);
        // The grant itself leaves the button shown. Only the next Update hides it.
        Assert.True(button.gameObject.activeSelf);
        button.gameObject.SendMessage("Update");
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void OwnedVehiclesHideOnlyTheirButton()
    {
        Scene.Plugins().m_purchaseHandler.acceptsPayment = true;
        Button vehicles = Scene.PurchaseButton("UnlockVehicles");
        Button removeAds = Scene.PurchaseButton("RemoveAds");
        Button all = Scene.PurchaseButton("UnlockAll");
        vehicles.onClick.Invoke();
        foreach (Button button in new[] { vehicles, removeAds, all })
        {
            button.gameObject.SendMessage("Update");
        }
        Assert.False(vehicles.gameObject.activeSelf);
        Assert.True(removeAds.gameObject.activeSelf);
        Assert.True(all.gameObject.activeSelf);
    }

    [Fact]
    public void RestoreGrantsWhatWasBoughtAgain()
    {
        Scene.Plugins().m_purchaseHandler.acceptsPayment = true;
        Scene.PurchaseButton("UnlockVehicles").onClick.Invoke();
        // Clears what was granted, but the stub's bought list survives. Restore then raises
        // onSuccess again for UnlockVehicles.
        PlayerPrefs.DeleteAll();
        Scene.RestoreButton().onClick.Invoke();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockVehicles"));
    }

    [Fact]
    public void LevelSelectSnapsToTheNearestLevelAndHidesSelectWhenLocked()
    {
        PlayerPrefs.SetInt("Unlocked", 3);
        ScrollerHandler scroller = Scene.LevelSelect();
        for (int i = 0; i < 10; i++)
        {
            // With Unlocked at 3, indices 0 to 3 stay open and the locks of 4 to 9 are shown.
            Assert.Equal(i >= 4, scroller.locks[i].activeSelf);
        }

        scroller.gameObject.SendMessage("Update");
        // At the start the panel is at x 0, so Level 1 (index 0) sits on the centre and is the one
        // selected.
        Assert.True(scroller.btn[0].GetComponent<Animator>().GetBool("Up"));
        Assert.Same(scroller.AllDots[0], scroller.Dot.sprite);
        Assert.True(scroller.select_button.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Levels"));

        Scene.Drag(scroller, -1300, 120);
        // At -1300, index 3 shows at -100 and index 4 at 300, so the panel snaps to -1200.
        Assert.InRange(scroller.panel.anchoredPosition.x, -1201f, -1199f);
        Assert.True(scroller.btn[3].GetComponent<Animator>().GetBool("Up"));
        Assert.Equal(3, PlayerPrefs.GetInt("Levels"));
        Assert.True(scroller.select_button.activeSelf);

        // At -2000, index 5 shows at 0, so "Levels" becomes 5. That level is locked, so the select
        // button hides.
        Scene.Drag(scroller, -2000, 120);
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
        Assert.False(scroller.select_button.activeSelf);
    }
}
