namespace GoogleMobileAds.Api
{
    // Represents the user's gender.
    public enum Gender {

        // Represents an unknown gender.
        Unknown,

        // Represents a male gender.
        Male,

        // Represents a female gender.
        Female
    }
}
