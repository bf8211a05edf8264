// Stand-in of the Heyzap ad SDK, which cannot be had here. It reaches no network: a fetch after start makes
// one ad of its kind available, and a shown ad stays on screen until the host closes it.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        internal static bool started, noFill;

        // A new start forgets every ad, listener and host setting.
        public static void start(string publisherId, int flags)
        {
            started = true;
            noFill = false;
            HZInterstitialAd.ad = new Ad("interstitial");
            HZIncentivizedAd.ad = new Ad("rewarded");
        }

        public static void ShowMediationTestSuite() => Console.WriteLine("Ad: mediation test suite");

        // Host call: the ads on screen are closed.
        public static void CloseAd()
        {
            HZInterstitialAd.ad.Close();
            HZIncentivizedAd.ad.Close();
        }

        // Host call: later fetches come back empty.
        public static void NoFill() => noFill = true;

        // Host call: what is on screen.
        public static string OnScreen() => HZInterstitialAd.ad.Showing + HZIncentivizedAd.ad.Showing;
    }

    public class HZShowOptions
    {
        public string Tag;
    }

    internal class Ad
    {
        readonly string kind;
        bool available, onScreen;
        string shownTag;
        internal Action<string, string> listener;

        internal Ad(string kind) => this.kind = kind;

        internal string Showing => onScreen ? kind + " ad (" + shownTag + ") " : "";

        internal void Fetch()
        {
            if (HeyzapAds.started && !HeyzapAds.noFill) available = true;
        }

        internal bool IsAvailable() => available;

        internal void Show(string tag)
        {
            if (!available)
            {
                listener?.Invoke("failed", tag);
                return;
            }
            available = false;
            onScreen = true;
            shownTag = tag;
            Console.WriteLine("Ad: " + kind + " shown (" + tag + ")");
            listener?.Invoke("show", tag);
        }

        internal void Close()
        {
            if (!onScreen) return;
            onScreen = false;
            Console.WriteLine("Ad: " + kind + " closed");
            listener?.Invoke("hide", shownTag);
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        internal static Ad ad = new Ad("interstitial");

        public static void Fetch() => ad.Fetch();

        public static void Fetch(string tag) => ad.Fetch();

        public static bool IsAvailable() => ad.IsAvailable();

        public static void Show() => ad.Show("default");

        public static void ShowWithOptions(HZShowOptions options) => ad.Show(options.Tag);

        public static void SetDisplayListener(AdDisplayListener listener) => ad.listener = (state, tag) => listener(state, tag);
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        internal static Ad ad = new Ad("rewarded");

        public static void Fetch() => ad.Fetch();

        public static bool IsAvailable() => ad.IsAvailable();

        public static void Show() => ad.Show("default");

        public static void SetDisplayListener(AdDisplayListener listener) => ad.listener = (state, tag) => listener(state, tag);
    }
}
