/*
 * Tests the friends and leaderboards menu by tapping buttons by name, letting the scene settle,
 * and then checking the menu's objects, the PlayerData and GameData values, and the console output
 * captured in Output. Every test starts from the scene built by SceneTest, whose friends file
 * holds three people (me, f1, f2), so every list has three rows. Row and RunsText find a person's
 * objects by position under FriendsParent, so they only work if each row's six objects are created
 * in the order given in the comment below.
 */
using System;
using UnityEngine;
using Xunit;

public class FriendsMenuTests : SceneTest
{
	private MenuFriendsAndLeaderboards Menu
	{
		get { return Scene.FriendsMenu; }
	}

	// A prize row is six objects under FriendsParent: name, panel, image, picture, runs, claim.
	private GameObject Row(int row, int part)
	{
		// Row 2, part 4 (runs) is child 2 * 6 + 4 = 16; with three people the last index is 17,
		// which fits the 18 children asserted later.
		return Menu.FriendsParent.GetChild(row * 6 + part).gameObject;
	}

	private string RunsText(int row)
	{
		// The runs object's first child carries the text, in the form "done/50 runs".
		return Row(row, 4).transform.GetChild(0).GetComponent<tk2dTextMesh>().text;
	}

	/// <summary>
	/// Most tests call this first, because the friend and score rows are only built after
	/// connecting.
	/// </summary>
	private void OpenAndConnect()
	{
		Press("Friends");
		Press("ConnectButton");
	}

	[Fact]
	public void OpeningShowsTotalsAndWhatTheSignInAsks()
	{
		GameData.CoinsToSpend = 1234567;
		// The scroll is moved to halfway before opening so the test can check that opening resets
		// it to 0.
		Menu.FriendsScroll.SetScrollPercentWithoutEvent(0.5f);
		Press("Friends");
		Assert.Equal("1,234,567", Menu.TotalCoins.text);
		Assert.True(Menu.FacebookPanel.activeSelf);
		Assert.True(Menu.ConnectButton.gameObject.activeSelf);
		Assert.False(Menu.InviteFriends.gameObject.activeSelf);
		Assert.Equal(0f, Menu.FriendsScroll.Value);
		// The gem total is changed while the menu is open, and it is expected to show the new
		// value after one frame.
		GameData.GemsToSpend = 2000;
		Frame();
		Assert.Equal("2,000", Menu.TotalGems.text);
		Press("Back");
		// The signed-in flag is set without connecting: the sign-in panel hides, but the connect
		// button stays and no rows are built.
		PlayerData.SignedInToFacebook = 1;
		Press("Friends");
		Assert.False(Menu.FacebookPanel.activeSelf);
		Assert.True(Menu.ConnectButton.gameObject.activeSelf);
		Assert.Equal(0, Menu.FriendsParent.childCount);
	}

	[Fact]
	public void ConnectLogsInAndBuildsBothLists()
	{
		OpenAndConnect();
		Assert.Contains("(analytics: Facebook, Login, Friends And Leaderboards, 1)", Output.ToString());
		Assert.False(Menu.FacebookPanel.activeSelf);
		Assert.False(Menu.ConnectButton.gameObject.activeSelf);
		Assert.Equal(1, PlayerData.SignedInToFacebook);
		// 18 is three people times six objects, and the score list has 15 children for the same
		// three people.
		Assert.Equal(18, Menu.FriendsParent.childCount);
		Assert.Equal(15, Menu.ScoresParent.childCount);
		// Reopening after signing in must show the panel hidden and still exactly 18 children, so
		// rows are not added a second time.
		Back();
		Press("Friends");
		Assert.False(Menu.FacebookPanel.activeSelf);
		Assert.Equal(18, Menu.FriendsParent.childCount);
	}

	[Fact]
	public void ListsHoldOneRowAPerson()
	{
		PlayerData.RunsDone = 7;
		OpenAndConnect();
		// The player's own row shows "Me", not the name "Sam" from the file, and a long name is
		// cut short with "...".
		Assert.Equal("Me", Row(0, 0).GetComponent<tk2dTextMesh>().text);
		Assert.Equal("Bartholomew Fit...", Row(2, 0).GetComponent<tk2dTextMesh>().text);
		// Rows step down by 0.175, so row 2 sits at 2 * -0.175 = -0.35.
		Assert.Equal(-0.35f, Row(2, 0).transform.position.y, 4);
		Assert.Equal("BackgroundPanel2(Clone)", Row(0, 1).name);
		Assert.Equal("BackgroundPanel1(Clone)", Row(1, 1).name);
		Assert.NotNull(Row(1, 3).GetComponent<MeshRenderer>().material.mainTexture);
		Assert.Equal("7/50 runs", RunsText(0));
		Assert.Equal("9,800", Menu.ScoresParent.GetChild(5).GetComponent<tk2dTextMesh>().text);
		// The second invite button sits below the three rows: -0.175 * 3 + 0.2 = -0.325; the
		// content length 0.175 * 4 + 0.2 = 0.9 leaves room for one more slot.
		Assert.Equal(-0.175f * 3 + 0.2f, Menu.InviteFriends2.transform.position.y, 4);
		Assert.Equal(0.175f * 4 + 0.2f, Menu.FriendsScroll.ContentLength, 4);
		Assert.Equal(0.175f * 4 + 0.2f, Menu.ScoreScroll.ContentLength, 4);
	}

	[Fact]
	public void FriendDataChangeRebuildsWithoutLeftovers()
	{
		OpenAndConnect();
		// A second Login rebuilds the lists; the counts and length must match a single build, so
		// the old rows are removed, not kept.
		DalvaTra.ZalmeLix.Instance.Login();
		Assert.Equal(18, Menu.FriendsParent.childCount);
		Assert.Equal(15, Menu.ScoresParent.childCount);
		Assert.Equal(0.175f * 4 + 0.2f, Menu.FriendsScroll.ContentLength, 4);
	}

	[Fact]
	public void FriendsGainRunsOncePerInterval()
	{
		OpenAndConnect();
		for (int row = 1; row < 3; row++)
		{
			// Friends start with between 0 and 4 runs after connecting.
			Assert.InRange(int.Parse(RunsText(row).Split('/')[0]), 0, 4);
		}
		Assert.False(PlayerData.TimeForFriendUpdate());
		// Setting the stored ticks back by one full interval makes an update due, and the first
		// check is expected to use it up.
		PlayerPrefs.SetString("FriendUpdateTicks", (DateTime.UtcNow.Ticks - PlayerData.FriendUpdateInterval).ToString());
		Assert.True(PlayerData.TimeForFriendUpdate());
		Assert.False(PlayerData.TimeForFriendUpdate());
	}

	[Fact]
	public void FiftyRunsOfferAClaimThatPaysAndResets()
	{
		// Uses up the due friend update before connecting, so the saved 57 and 49 runs are shown
		// as set.
		PlayerData.TimeForFriendUpdate();
		PlayerData.RunsDone = 50;
		PlayerData.SaveFacebookFriendRuns("f1", 57);
		PlayerData.SaveFacebookFriendRuns("f2", 49);
		OpenAndConnect();
		// At 57 of 50 runs f1's row swaps its runs object for the claim panel, while f2 at 49
		// keeps the runs object.
		Assert.Equal("57/50 runs", RunsText(1));
		Assert.False(Row(1, 4).activeSelf);
		Assert.True(Row(1, 5).activeSelf);
		Assert.True(Row(2, 4).activeSelf);
		Assert.False(Row(2, 5).activeSelf);
		// Instance 2 is f1's claim, because the player's own row, at 50 runs, comes first; the
		// claim pays 250 coins and sets f1 back to 0.
		Press("RunsCompletePanel(Clone)", 2);
		Assert.Equal("0/50 runs", RunsText(1));
		Assert.True(Row(1, 4).activeSelf);
		Assert.Equal(0, PlayerData.LoadFacebookFriendRuns("f1"));
		Assert.Equal("250", Menu.TotalCoins.text);
		// The first claim is the player's own; it resets RunsDone, and the coins reach 250 + 250 =
		// 500.
		Press("RunsCompletePanel(Clone)");
		Assert.Equal(0, PlayerData.RunsDone);
		Assert.Equal(500, GameData.CoinsToSpend);
	}

	[Fact]
	public void TabsShowTheirOwnList()
	{
		Press("Friends");
		foreach ((string tab, string banner, GameObject list) in new[] { ("LocalLeaderboards", "Hi-Scores", Menu.ScoreScrollObject),
			("GlobalLeaderboards", "Weekly", Menu.WeeklyScoreScrollObject), ("Friends", "Friends", Menu.FriendsScrollObject) })
		{
			Press(tab);
			Assert.Equal(banner, Menu.BannerText.text);
			Assert.True(list.activeSelf);
			// Exactly one of the three lists may be active after each tab.
			Assert.Single(new[] { Menu.FriendsScrollObject, Menu.ScoreScrollObject, Menu.WeeklyScoreScrollObject }, o => o.activeSelf);
		}
	}

	[Fact]
	public void InviteButtonsInviteAll()
	{
		OpenAndConnect();
		Press("InviteFriends");
		Press("InviteFriends2");
		// Splitting on the line gives three pieces when it appears twice: one invite per button,
		// each sent to the two friends but not to "me".
		Assert.Equal(3, Output.ToString().Split("(invite: Play Bike Blast - Hey, join me on Bike Blast!, sent to 2 friends)").Length);
	}

	[Fact]
	public void CoinsAndGemsOpenTheShop()
	{
		Press("Friends");
		Press("CoinButton");
		Assert.Same(Scene.Manager.ShopMenu, Scene.Manager.TopMenu);
		Back();
		Press("GemButton");
		Assert.Same(Scene.Manager.ShopMenu, Scene.Manager.TopMenu);
		Assert.Contains("(analytics: Shop, Open Coins, Friends and Leaderboards, 1)", Output.ToString());
		Assert.Contains("(analytics: Shop, Open Gems, Friends and Leaderboards, 1)", Output.ToString());
	}

	[Fact]
	public void BackButtonAndBackKeyReturnToTheMainMenu()
	{
		Press("Friends");
		Press("Back");
		Assert.Same(Scene.MainMenu, Scene.Manager.TopMenu);
		Press("Friends");
		Back();
		Assert.Same(Scene.MainMenu, Scene.Manager.TopMenu);
		// Three pieces means two MenuBack sounds, one from the button and one from the back key.
		Assert.Equal(3, Output.ToString().Split("(sound: MenuBack)").Length);
	}
}
