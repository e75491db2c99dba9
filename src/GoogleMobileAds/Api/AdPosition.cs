namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The positions at which an ad can be placed within the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of the screen, centered horizontally.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of the screen, centered horizontally.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top-left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top-right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom-left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom-right of the screen.
        /// </summary>
        BottomRight
    }
}
