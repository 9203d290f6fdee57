// Stand-in for the game's ad manager and the ad networks behind it: it serves no ad, prints each
// call and keeps what would be on screen.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();
    public string banner;
    public bool nativeAd;
    public string fullScreenAd;

    void Print([CallerMemberName] string call = "") => Console.WriteLine("ad: " + call);

    public void HideBanner() { banner = null; Print(); }
    public void ShowBannerAtTop() { banner = "banner at top"; Print(); }
    public void ShowSmartBannerAtTop() { banner = "smart banner at top"; Print(); }
    public void nativeadd() { nativeAd = true; Print(); }
    public void nativeadddestroy() { nativeAd = false; Print(); }
    public void ShowInterstitial() { fullScreenAd = "interstitial"; Print(); }
    public void ShowHeyzappUnityAndAdmob() { fullScreenAd = "Heyzap/Unity/AdMob"; Print(); }
    public void ShowUnityHeyzapAdmob() { fullScreenAd = "Unity/Heyzap/AdMob"; Print(); }
}
