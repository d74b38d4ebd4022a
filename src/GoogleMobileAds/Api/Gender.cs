namespace GoogleMobileAds.Api
{
    // Defines the possible values for gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is zero, so an unset value reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
