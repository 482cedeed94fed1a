namespace GoogleMobileAds.Api
{
    // Defines the positions for the banner.
    public enum AdPosition
    {
        /// <summary>
        /// Declaration order sets the values, from Top = 0 to Center = 6. Reordering changes any
        /// stored or mapped value.
        /// </summary>
        Top,  // The banner will be positioned at the top.
        Bottom,  // The banner will be positioned at the bottom.
        TopLeft,  // The banner will be positioned in the top-left corner.
        TopRight,  // The banner will be positioned in the top-right corner.
        BottomLeft,  // The banner will be positioned in the bottom-left corner.
        BottomRight,  // The banner will be positioned in the bottom-right corner.
        Center  // The banner will be positioned in the center of the container.
    }
}
