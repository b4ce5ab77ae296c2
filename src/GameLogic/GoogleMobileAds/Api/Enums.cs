#region Enums

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Banner position.
    /// </summary>
    public enum AdPosition { Top, Bottom }

    /// <summary>
    /// Gender of users. The gender specified with this method overrides gender set in the ad
    /// loader.
    /// </summary>
    public enum Gender { Unknown, Male, Female }
}
#endregion
