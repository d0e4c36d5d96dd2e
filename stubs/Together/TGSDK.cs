// Stand-in for the TGSDK ad SDK (namespace Together): an ad network that always has an ad.
// Initialize and PreloadAd load one, CouldShowAd tells whether one is loaded, ShowAd shows it (logs its id) and
// keeps it loaded, and PreloadAd reports the loaded video through AwardVideoLoadedCallback. No network.
using System;

namespace Together
{
    public static class TGSDK
    {
        static bool loaded;
        public static Action<string> AwardVideoLoadedCallback;

        public static void Initialize(string appid) { loaded = true; }

        public static void PreloadAd()
        {
            loaded = true;
            AwardVideoLoadedCallback?.Invoke("video");
        }

        public static bool CouldShowAd(string scene) { return loaded; }

        public static void ShowAd(string scene)
        {
            Console.WriteLine("TGSDK: ad " + scene);
        }
    }
}
