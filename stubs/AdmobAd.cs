// Stand-in for the AdMob ad plug-in: each call writes one line saying what was asked; nothing is shown.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    public static AdmobAd Instance() => instance;
    public void ShowInterstitialAd() => Console.WriteLine("AdMob: show interstitial asked (no ad network here)");
    public void LoadInterstitialAd(bool show) => Console.WriteLine("AdMob: load interstitial asked (no ad network here)");
}
