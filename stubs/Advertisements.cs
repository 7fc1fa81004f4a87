// Stand-in for the rewarded-video ad service: every zone has a video ready, and showing one plays
// nothing and answers that it was watched to the end.
namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string zoneId)
		{
			return true;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			System.Console.WriteLine("(ad: video of zone " + zoneId + " shown)");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
