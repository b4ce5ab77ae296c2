using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner ad, shown at its position once loaded, driven through the ad network's banner client.
    /// </summary>
    public class BannerView
    {
        private IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new GoogleMobileAds.Android.AndroidBannerClient();
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }

        public void Destroy()
        {
            client.DestroyBannerView();
        }
    }
}
