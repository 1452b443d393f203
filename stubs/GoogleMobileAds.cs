// A plain stand-in of the AdMob plugin (GoogleMobileAds.Api), not the ad service: it loads
// nothing from the network and prints what would be shown, keeping whether it shows.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner, MediumRectangle }

    public class BannerView
    {
        readonly AdSize size;
        public bool shown;

        public BannerView(string adUnitId, AdSize size) { this.size = size; }

        public void Show()
        {
            shown = true;
            Console.WriteLine("ad " + size + " shown");
        }

        public void Hide()
        {
            shown = false;
            Console.WriteLine("ad " + size + " hidden");
        }
    }

    public class InterstitialAd
    {
        public bool shown;

        public InterstitialAd(string adUnitId) { }

        public void Show()
        {
            shown = true;
            Console.WriteLine("ad Interstitial shown");
        }
    }
}
