namespace GoogleMobileAds.Api
{
    /// <summary>Specifies the user's gender.</summary>
    public enum Gender
    {
        /// <summary>
        /// Use this gender value to indicate the user's gender as unknown.
        /// </summary>
        Unknown,

        /// <summary>Use this gender value to indicate the user's gender as male.</summary>
        Male,

        /// <summary>
        /// Use this gender value to indicate the user's gender as female.
        /// </summary>
        Female,
    }
}
