// Stand-in for Unity Ads (UnityEngine.Advertisements): supported, ready once initialized, and
// Show only records that an ad was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}
		public static bool isInitialized;
		public static void Initialize(string gameId)
		{
			isInitialized = true;
		}
		public static bool IsReady()
		{
			return isInitialized;
		}
		public static void Show()
		{
			Seen.Event("Unity ad shown");
		}
	}
}
