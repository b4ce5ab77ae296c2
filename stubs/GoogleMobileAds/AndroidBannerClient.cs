// Stand-in for the ad network's banner client on a device: it fetches no ad. It keeps each banner's state
// and prints it when it changes, as a player would see the banner come and go.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Android
{
    internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        private static int count;
        private readonly int number = ++count;
        private string state;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Print("created at " + position + ", " + adSize.Width + "x" + adSize.Height + ", unit " + adUnitId);
        }

        // A loaded banner shows until it is hidden.
        public void LoadAd(AdRequest request) { Print("loaded"); }
        public void ShowBannerView() { Print("shown"); }
        public void HideBannerView() { Print("hidden"); }
        public void DestroyBannerView() { Print("destroyed"); }

        private void Print(string newState)
        {
            if (newState != state) Console.WriteLine("[ads] banner " + number + " " + newState);
            state = newState;
        }
    }
}
