// Stand-in for the analytics service: an event is printed.
public class GoogleAnalytics
{
	public static GoogleAnalytics Instance = new GoogleAnalytics();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		System.Console.WriteLine("(analytics: " + eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value + ")");
	}
}
