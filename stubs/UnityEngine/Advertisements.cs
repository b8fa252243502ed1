// Stand-in for Unity Ads, not the real one: no ad service is reached. Its ad is always ready, and showing
// one leaves a trace for the example to print.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int shown;
        public static bool IsReady() => true;
        public static void Show() => shown++;
    }
}
