// Stand-in for Unity's ad service: supported everywhere, ready once initialised, and every ad shown runs to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }
		public static void Initialize(string appId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static void Show(string zoneId, ShowOptions options) { options.resultCallback(ShowResult.Finished); }
	}
}
