using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the scenes would hold, wires what the inspector would, and runs the
/// lifecycle methods through SendMessage, as the engine does.
/// </summary>
public static class Scene
{
    /// <summary>
    /// The object that carries the ad and billing plugins; the IAP success event goes to
    /// IAPHandler.Success.
    /// </summary>
    public static ConsoliAds Plugins()
    {
        GameObject plugins = new GameObject("Plugins");
        ConsoliAds ads = plugins.AddComponent<ConsoliAds>();
        ads.m_purchaseHandler = plugins.AddComponent<Sdkbox.IAP>();
        ads.m_purchaseHandler.onSuccess.AddListener(plugins.AddComponent<IAPHandler>().Success);
        plugins.AddComponent<PluginsInitialization>();
        plugins.SendMessage("Awake");
        plugins.SendMessage("Start");
        return ads;
    }

    public static UHAdsSimplifier Ad(UHAdUnitType type, int index)
    {
        GameObject ad = new GameObject(type + "Ad");
        UHAdsSimplifier simplifier = ad.AddComponent<UHAdsSimplifier>();
        simplifier.type = type;
        simplifier.index = index;
        ad.SendMessage("OnEnable");
        return simplifier;
    }

    /// <summary>
    /// A purchase button is named after its item, as UHIAPSimplifier.Update expects.
    /// </summary>
    public static Button PurchaseButton(string item)
    {
        GameObject purchase = new GameObject(item);
        Button button = purchase.AddComponent<Button>();
        purchase.AddComponent<UHIAPSimplifier>().inAppItemName = item;
        purchase.SendMessage("Start");
        return button;
    }

    public static Button RestoreButton()
    {
        GameObject restore = new GameObject("Restore");
        Button button = restore.AddComponent<Button>();
        restore.AddComponent<RestoreSimplifier>();
        restore.SendMessage("Start");
        return button;
    }

    /// <summary>
    /// Ten level buttons 400 apart on a panel, each with its lock (hidden until Start shows it),
    /// and the centre marker at x 0.
    /// </summary>
    public static ScrollerHandler LevelSelect()
    {
        GameObject screen = new GameObject("LevelSelect");
        ScrollerHandler scroller = screen.AddComponent<ScrollerHandler>();
        scroller.level_selection = screen.AddComponent<LevelSelectionSceneScriptLatest>();
        scroller.panel = new GameObject("Panel").GetComponent<RectTransform>();
        scroller.centre = new GameObject("Centre").GetComponent<RectTransform>();
        scroller.select_button = new GameObject("Select");
        scroller.Dot = new GameObject("Dot").AddComponent<Image>();
        scroller.btn = new Button[10];
        scroller.locks = new GameObject[10];
        scroller.AllDots = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            GameObject level = new GameObject("Level" + (i + 1));
            level.transform.parent = scroller.panel;
            level.GetComponent<RectTransform>().anchoredPosition = new Vector2(400 * i, 0);
            level.AddComponent<Animator>();
            scroller.btn[i] = level.AddComponent<Button>();

            scroller.locks[i] = new GameObject("Lock" + (i + 1));
            scroller.locks[i].transform.parent = level.transform;
            scroller.locks[i].AddComponent<Animator>();
            scroller.locks[i].SetActive(false);
            scroller.AllDots[i] = new Sprite();
        }
        screen.SendMessage("Start");
        return scroller;
    }

    /// <summary>
    /// Drags the panel to x and lets go, then runs the given number of frames.
    /// </summary>
    public static void Drag(ScrollerHandler scroller, float x, int frames)
    {
        scroller.StartDrag();
        scroller.panel.anchoredPosition = new Vector2(x, 0);
        scroller.EndDrag();
        for (int i = 0; i < frames; i++)
        {
            scroller.gameObject.SendMessage("Update");
        }
    }
}
