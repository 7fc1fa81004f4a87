/*
 * Keeps the player's values in PlayerPrefs under fixed keys, plus two rate limits: gem videos are
 * counted per local calendar day, and friend updates are allowed once an hour by UTC ticks.
 * SaveAll asks PlayerPrefs to write everything out.
 */
using UnityEngine;
using System;

public static class PlayerData
{
	public const int GemVideosPerDay = 3;
	public const long FriendUpdateInterval = TimeSpan.TicksPerHour;

	public static int NumTimesPlayed
	{
		get { return PlayerPrefs.GetInt("NumTimesPlayed"); }
		set { PlayerPrefs.SetInt("NumTimesPlayed", value); }
	}

	public static int RunsDone
	{
		get { return PlayerPrefs.GetInt("RunsDone"); }
		set { PlayerPrefs.SetInt("RunsDone", value); }
	}

	public static int CharacterSelected
	{
		get { return PlayerPrefs.GetInt("CharacterSelected"); }
		set { PlayerPrefs.SetInt("CharacterSelected", value); }
	}

	public static int SignedInToFacebook
	{
		get { return PlayerPrefs.GetInt("SignedInToFacebook"); }
		set { PlayerPrefs.SetInt("SignedInToFacebook", value); }
	}

	public static int Gems
	{
		get { return PlayerPrefs.GetInt("Gems"); }
		set { PlayerPrefs.SetInt("Gems", value); }
	}

	public static void SaveAll()
	{
		PlayerPrefs.Save();
	}

	public static void SaveFacebookFriendRuns(string id, int runs)
	{
		PlayerPrefs.SetInt("FriendRuns_" + id, runs);
	}

	public static int LoadFacebookFriendRuns(string id)
	{
		return PlayerPrefs.GetInt("FriendRuns_" + id);
	}

	// The count of gem videos is kept for the day it was counted on.
	private static int GemVideosToday()
	{
		// A count stored for an earlier date reads as 0, so three videos yesterday still leave
		// three for today.
		return PlayerPrefs.GetString("GemVideoDay") == Today() ? PlayerPrefs.GetInt("GemVideos") : 0;
	}

	private static string Today()
	{
		return DateTime.Now.ToString("yyyy-MM-dd");
	}

	public static void GemVideoWatched()
	{
		// The count is read before the day is rewritten, so a new day's first video stores 1.
		PlayerPrefs.SetInt("GemVideos", GemVideosToday() + 1);
		PlayerPrefs.SetString("GemVideoDay", Today());
	}

	public static bool CanShowGemVideo()
	{
		return GemVideosToday() < GemVideosPerDay;
	}

	// True at most once an interval; a true answer records the time.
	public static bool TimeForFriendUpdate()
	{
		// A missing key parses as 0, so the first call answers true. An update 30 minutes ago
		// differs by 18,000,000,000 ticks, under the hour's 36,000,000,000, so the answer is
		// false.
		long last = long.Parse(PlayerPrefs.GetString("FriendUpdateTicks", "0"));
		if (DateTime.UtcNow.Ticks - last < FriendUpdateInterval)
		{
			return false;
		}
		PlayerPrefs.SetString("FriendUpdateTicks", DateTime.UtcNow.Ticks.ToString());
		return true;
	}
}
