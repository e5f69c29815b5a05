namespace GoogleMobileAds.Api
{
    // Determines where the banner should appear on the screen.
    public enum AdPosition {
        /// <summary>
        /// Only top and bottom placements are offered.
        /// </summary>
        Top,
        Bottom
    }
}
