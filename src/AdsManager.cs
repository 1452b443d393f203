using GoogleMobileAds.Api;

/// <summary>
/// Holds the AdMob banner, rectangle banner and interstitial that the menu shows.
/// </summary>
public class AdsManager {
    static AdsManager instance;
    // Google's sample ad units, which show test ads only.
    BannerView banner = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.Banner);
    BannerView rectBanner = new BannerView("ca-app-pub-3940256099942544/6300978111", AdSize.MediumRectangle);
    InterstitialAd interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");

    public static AdsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    public void HideAllAdsExclBanner()
    {
        rectBanner.Hide();
        banner.Show();
    }

    public void ShowAdmobRectBanner()
    {
        rectBanner.Show();
    }

    public void ShowAdmobInterstitial()
    {
        interstitial.Show();
    }
}
