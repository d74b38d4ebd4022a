namespace GoogleMobileAds.Api
{
    // Defines the possible positions for an ad.
    public enum AdPosition
    {
        /// <summary>
        /// Numbers are fixed values shared with the native side; keep them unchanged.
        /// </summary>
        Top = 0,      // Horizontally centered at the top of the screen.
        Bottom = 1,   // Horizontally centered at the bottom of the screen.
        TopLeft = 2,  // At the top left of the screen.
        TopRight = 3, // At the top right of the screen.
        BottomLeft = 4, // At the bottom left of the screen.
        BottomRight = 5, // At the bottom right of the screen.
    }
}
