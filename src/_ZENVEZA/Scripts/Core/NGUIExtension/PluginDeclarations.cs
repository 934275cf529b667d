using UnityEngine;

#region AOTforScript
namespace AnimationOrTween
{
    /// <summary>
    /// The explicit -1/0/1 values give Reverse and Forward opposite signs, with Toggle at zero.
    /// Keep them if the values are compared or stored.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// Uses the same signs as Direction: -1 goes with reverse play, 1 with forward play.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// Values are implicit, numbered by position from 0. Unity stores enums as integers, so
    /// inserting or reordering members changes the meaning of saved values.
    /// </summary>
    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
#endregion

#region GoogleMobileAdsForScript
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }

    /// <summary>
    /// Unknown is 0, so an unset Gender defaults to Unknown.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    interface IAdListener
    {
        // Fired when an ad has finished loading.
        void FireAdLoaded();

        // Fired when an ad fails to load.
        //
        // message: The reason why an ad request failed.
        void FireAdFailedToLoad(string message);

        // Fired when an ad is opened.
        void FireAdOpened();

        // Fired when an ad is closing.
        void FireAdClosing();

        // Fired when an ad is closed
        void FireAdClosed();

        // Fired when an ad leaves the application.
        void FireAdLeftApplication();
    }

    interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view of the given size at the given position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Removes the banner view.
        void DestroyBannerView();
    }

    interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Returns true if an ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad on the screen.
        void ShowInterstitial();

        // Removes the interstitial ad.
        void DestroyInterstitial();
    }
}
#endregion
