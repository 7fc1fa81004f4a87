using UnityEngine.Advertisements;

public class AVUnityAdsManager
{
	public static AVUnityAdsManager Instance = new AVUnityAdsManager();

	// Raised only for a video that was watched to the end.
	public event System.Action<string> OnVideoWatched;

	public bool VideoAvailable(string zone)
	{
		return Advertisement.IsReady(zone);
	}

	public void ShowVideo(string zone)
	{
		Advertisement.Show(zone, new ShowOptions { resultCallback = (ShowResult result) =>
		{
			if (result == ShowResult.Finished && OnVideoWatched != null)
			{
				OnVideoWatched(zone);
			}
		} });
	}
}
