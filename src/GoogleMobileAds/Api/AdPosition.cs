namespace GoogleMobileAds.Api {
    // Represent the position of the ad view.
    public enum AdPosition {
        // Place ad at the top of the screen.
        Top,
        // Place ad at the bottom of the screen.
        Bottom,
        // Place ad in the top left of the screen.
        TopLeft,
        // Place ad in the top right of the screen.
        TopRight,
        // Place ad in the bottom left of the screen.
        BottomLeft,
        // Place ad in the bottom right of the screen.
        BottomRight
    }
}
