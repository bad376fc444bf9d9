/*
 * Enums for the Chartboost ad SDK layer. CBClickError gives the reason a click from an ad could
 * not be handled, and CBLevelType says what kind of progress a reported level value means.
 * CBStatusBarBehavior chooses how the status bar and navigation bar are shown while a video plays.
 * That last enum has no explicit values, so Ignore is 0, RespectButtons is 1 and Respect is 2. The
 * existing sync comments tie these values to matching enums on the native side, so their numbers
 * should not change.
 */
namespace ChartboostSDK
{
    // keep in sync with the ChartboostClickError enum
    /// <summary>
    /// Chartboost returns an error in OnInterstitialClickFailure if it is unable to handle a click URL from an ad impression
    /// </summary>
    ///
    /// CBClickError Possible failure reasons.
    public enum CBClickError
    {
        /// <summary>
        /// Explicit values 0 to 3 fix each error code's number.
        /// </summary>
        UriInvalid = 0, // The URL could not be parsed.
        UriUnrecognized = 1, // There is no app installed that can open the URL.
        AgeGateFailure = 2, // Indicates that the kid was denied access to the link.
        Internal = 3 // internal framework error
    }

    // keep in sync with CBLevelType enum
    /// <summary>
    /// Indicates the type of level achieved
    /// </summary>
    ///
    /// CBLevelType Possible Level Achievement types.
    public enum CBLevelType
    {
        /// <summary>
        /// Level types start at 1, so the default value 0 is not a valid type.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1, // Completely unlocks a level for the user. Should be used rarely true or false.
        CURRENT_AREA = 2, // Current area or prologress.
        CHARACTER_LEVEL = 3, // Sequential char level.
        /// <summary>
        /// Both OTHER_ members are for values outside the three named kinds, sequential or not.
        /// </summary>
        OTHER_SEQUENTIAL = 4, // A sequential value not previously covered by the above types.
        // The new level value must bigger than the highest value which has already been reported.
        OTHER_NONSEQUENTIAL =
            5 // A nonsequential value not previously covered by the above types, such as the number of items.
        // The new level value can be any value.
    }

    // keep in sync with the ChartboostPlatformStatusBarBehavior enum
    /// <summary>
    /// On Amazon Fire, layout mode.
    /// </summary>
    ///
    /// CBStatusBarBehavior Possible behavior types for the status bar when a video is playing
    public enum CBStatusBarBehavior
    {
        // Open / Close (hide and show status bar) without notifying the system. On some devices with navbars, log flapping.
        // User has to touch the video to get it to show
        Ignore,

        /// Open / Close by notifying the system that we always want the navbar (when applicable) shown when the status bar is shown.
        /// User has to touch the video to get it to show.
        RespectButtons,

        // Open / Close by notifying the system that navbar should always be hidden when the status bar is hidden. No problems on
        // Fires with a nav bar.  Problematic on devices without a nav bar: the status bar does not show, only the nav bar!
        Respect
    }
}
