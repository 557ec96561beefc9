namespace GoogleMobileAds.Api
{
    // The position of the ad on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit, so reordering the members does not change them.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
