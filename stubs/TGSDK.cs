// Stand-in for the ad SDK: shows no real ads. An ad is ready once the SDK is initialised and has
// preloaded one; showing it prints its ad scene id and uses it up.
namespace Together
{
    public static class TGSDK
    {
        static bool initialized, preloaded;

        public static void Initialize(string appId) => initialized = true;
        public static void PreloadAd() => preloaded = initialized;
        public static bool CouldShowAd(string sceneId) => preloaded;
        public static void ShowAd(string sceneId)
        {
            System.Console.WriteLine("ad shown: " + sceneId);
            preloaded = false;
        }
    }
}
