namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender demographic for users.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// The gender demographic is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// The gender demographic is male.
        /// </summary>
        Male,

        /// <summary>
        /// The gender demographic is female.
        /// </summary>
        Female
    }
}
