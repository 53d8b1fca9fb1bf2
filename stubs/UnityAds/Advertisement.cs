// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): ready once initialised; a shown video always finishes.
using System;

namespace UnityEngine.Advertisements
{
	/// <summary>
	/// In Unity Ads, ShowResult also reports Skipped and Failed.
	/// </summary>
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode = false) { initialized = true; }

		/// <summary>
		/// Ignores zoneId, so any zone, known or not, reads as ready.
		/// </summary>
		public static bool IsReady(string zoneId = null) => initialized;

		[Obsolete("Use Advertisement.IsReady method instead")]
		public static bool isReady(string zoneId = null) => initialized;

		public static void Show(string zoneId = null, ShowOptions options = null)
		{
			Debug.Log("Video ad shown" + (zoneId == null ? "" : ": " + zoneId));
			if (options != null && options.resultCallback != null)
				options.resultCallback(ShowResult.Finished);
		}
	}
}
