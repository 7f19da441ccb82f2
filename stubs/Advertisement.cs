// Stand-in for Unity Ads (UnityEngine.Advertisements): there is no ad network here, so no ad is ever ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => false;
        public static bool IsReady(string placementId) => false;
        public static void Show() { }
        public static void Show(string placementId) { }
    }
}
