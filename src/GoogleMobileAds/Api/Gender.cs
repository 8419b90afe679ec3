namespace GoogleMobileAds.Api {
    // Represents gender values of the user.
    public enum Gender {
        // Gender is not specified.
        Unknown,
        // User is male.
        Male,
        // User is female.
        Female
    }
}
