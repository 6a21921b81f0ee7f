// Stand-in for Unity Ads, an ad service that is not rebuilt here: Show shows nothing and prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() { Console.WriteLine("ad shown"); }
    }
}
