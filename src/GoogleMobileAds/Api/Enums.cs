namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Describes the position of the advertisement on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions an ad at the top of the screen in the horizontal center.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Positions an ad at the bottom of the screen in the horizontal center.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// Positions an ad and the top left of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// Positions an ad at the top right of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// Positions an ad at the bottom left of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// Positions an ad at the bottom right of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// Positions an ad at the horizontal and vertical center of the screen.
        /// </summary>
        Center = 6,
    }

    /// <summary>
    /// Gender options for targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown or not specified.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female
        /// </summary>
        Female = 2
    }

    /// <summary>
    /// Types of native ads that can be requested.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Type of ad being requested is a custom native format.
        /// </summary>
        CustomTemplate = 0
    }
}
