// Stand-in for the ad network: no ad is shown here; each interstitial that the game asks for is recorded.
using System.Collections.Generic;

public static class AdNetwork
{
    public static List<string> interstitials = new List<string>();
    public static void ShowInterstitial(string placement) => interstitials.Add(placement);
}
