// Stand-in for the ad network that GBNHZshow shows interstitials from: it records and prints each one.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public static class AdNetwork
    {
        public static readonly List<string> Interstitials = new List<string>();

        public static void ShowInterstitial(string location)
        {
            Interstitials.Add(location);
            Console.WriteLine("[ad] interstitial at " + location);
        }
    }
}
