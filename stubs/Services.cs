// Stand-in for the ad, rating and analytics plug-ins: a call prints what was asked and shows nothing.
using System;

public static class AddsCalling
{
    public static void Show_Ads() => Console.WriteLine("Ad: interstitial");
    public static void Show_Rewarded_Ads() => Console.WriteLine("Ad: rewarded");
    public static void Show_Rating() => Console.WriteLine("Rating: asked");
}

public class GoogleAnalytics
{
    public static GoogleAnalytics instance = new();
    public void LogScreen(string screen) => Console.WriteLine("Analytics: screen " + screen);
}
