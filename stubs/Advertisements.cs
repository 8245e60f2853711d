// Stand-in for the Unity Ads SDK: no network; it logs what the real service would show, and an ad
// is ready once the SDK has been initialised.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize(string appId)
		{
			initialized = true;
			Debug.Log("Unity Ads: initialised for " + appId);
		}

		public static bool IsReady() { return initialized; }

		public static void Show() { Debug.Log("Unity Ads: shows an ad"); }

		/// <summary>Reports Finished when an ad is ready, Failed when not.</summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			if (IsReady()) Debug.Log("Unity Ads: shows " + zoneId);
			options.resultCallback(IsReady() ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
