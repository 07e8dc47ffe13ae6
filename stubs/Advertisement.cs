// A plain stand-in for the Unity Ads service, which cannot be had here: no ad is fetched or played.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>An ad is ready unless a caller has said otherwise.</summary>
        public static bool ready = true;
        public static bool IsReady() => ready;
        public static void Show() => Debug.Log("Advertisement shown");
    }
}
