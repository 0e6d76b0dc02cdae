/// <summary>
/// Kinds of ad unit that an ad object is set to show.
/// </summary>
public enum UHAdUnitType
{
    Banner,
    Interstitial,
    RewardedVideo
}
