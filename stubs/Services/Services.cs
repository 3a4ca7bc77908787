// Stand-ins for the device's platform services that the game's WJUtils calls (store purchases,
// ads, reward videos, rating, share, analytics, native actions, gift codes). No device is here:
// a purchase answers unpaid, a reward video is always ready and watched, a gift code is always
// refused, and every other request is printed as "[service] ...".
using System;
using System.Collections.Generic;

namespace Services
{
    // Stand-in for the app store's billing service.
    public static class Billing
    {
        private static readonly HashSet<string> sPaid = new HashSet<string>();

        // For tests only (never called by the game or the start): marks a product paid, or unpaid
        // again with paid = false.
        public static void MarkPaid(string productId, bool paid = true)
        {
            if (paid) sPaid.Add(productId); else sPaid.Remove(productId);
        }

        public static bool IsPaid(string productId)
        {
            return productId != null && sPaid.Contains(productId);
        }

        // The store answers unpaid (tag -1, failure) unless a test marked the product paid; then
        // it answers with the caller's tag. The callback gets the product id.
        public static void Purchase(int tag, string productId, Action<int, string> callback)
        {
            Console.WriteLine("[billing] purchase " + productId + (IsPaid(productId) ? ": paid" : ": not paid"));
            if (callback != null) callback(IsPaid(productId) ? tag : -1, productId);
        }

        // Restores what the store holds as paid: "R" when there is something, else "F".
        public static void Restore(int tag, Action<int, string> callback)
        {
            Console.WriteLine("[billing] restore: " + sPaid.Count + " paid product(s)");
            if (callback != null) callback(tag, sPaid.Count > 0 ? "R" : "F");
        }

        // The store's product list (entries: productID, productPrice, productDescription); no
        // store is reachable, so it is empty.
        public static List<object> Products()
        {
            return new List<object>();
        }
    }

    // Stand-in for the banner / interstitial ad networks.
    public static class Ads
    {
        // A banner was asked for and not hidden; it loads at once, so it is on screen.
        public static bool Requested;

        // The height in pixels of the banners the network loads.
        public static int BannerHeight = 90;

        public static void ShowBanner(string unitId, char size, int x, int y)
        {
            Requested = true;
            Console.WriteLine("[ads] show banner " + unitId + " size " + size + " at " + x + "," + y);
        }

        public static void HideBanner()
        {
            Requested = false;
            Console.WriteLine("[ads] hide banner");
        }

        public static void RemoveAds()
        {
            Requested = false;
            Console.WriteLine("[ads] remove ads");
        }

        public static void ShowInterstitial(string location)
        {
            Console.WriteLine("[ads] interstitial at " + location);
        }
    }

    // Stand-in for the reward-video network: always ready, and a video is always watched.
    public static class RewardVideo
    {
        public static bool IsReady()
        {
            return true;
        }

        // Calls back (key, rewarded = 1) when the video closes, here at once.
        public static void Play(string key, Action<string, int> onClose)
        {
            Console.WriteLine("[video] reward video " + key + ": watched");
            if (onClose != null) onClose(key, 1);
        }
    }

    // Stand-in for the gift-code dialog: every code is refused.
    public static class GiftCode
    {
        public static bool Redeem()
        {
            Console.WriteLine("[giftcode] code refused");
            return false;
        }
    }

    // Stand-in for the rest of the device: dialogs, share, analytics, native actions. Prints only.
    public static class Platform
    {
        public static void Request(string service, string what)
        {
            Console.WriteLine("[" + service + "] " + what);
        }

        public static string VersionName()
        {
            return "1.0";
        }
    }
}
