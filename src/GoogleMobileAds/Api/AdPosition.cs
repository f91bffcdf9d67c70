namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the placement of an AdView on a screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Ad placed at top of screen.
        /// </summary>
        Top,
        /// <summary>
        /// Ad placed at bottom of screen.
        /// </summary>
        Bottom,
        /// <summary>
        /// Ad placed at top-left of screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Ad placed at top-right of screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Ad placed at bottom-left of screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Ad placed at bottom-right of screen.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Ad placed at center of screen.
        /// </summary>
        Center
    }
}
