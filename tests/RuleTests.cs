/*
 * Tests game rules directly through PlayerData, NMenuManager and AVMsgBox, without using the
 * menus' buttons.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
	[Fact]
	public void GemVideosAreLimitedPerDay()
	{
		for (int i = 0; i < PlayerData.GemVideosPerDay; i++)
		{
			Assert.True(PlayerData.CanShowGemVideo());
			PlayerData.GemVideoWatched();
		}
		Assert.False(PlayerData.CanShowGemVideo());
		// Storing yesterday's date, in the same yyyy-MM-dd form, resets the daily count.
		PlayerPrefs.SetString("GemVideoDay", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
		Assert.True(PlayerData.CanShowGemVideo());
	}

	[Fact]
	public void PoppingTheLastMenuQuits()
	{
		NMenuManager manager = Scene.Manager;
		manager.DisplayFriendsMenu();
		Assert.False(Scene.MainMenu.IsPanelShowing());
		manager.PopMenu();
		Assert.Same(Scene.MainMenu, manager.TopMenu);
		Assert.False(Application.isQuitting);
		// Popping the main menu, the last one left, is what quits the app.
		manager.PopMenu();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void EachDialogButtonHandsOnItsResponse()
	{
		AVMsgBoxResponse? response = null;
		foreach ((AVMsgBoxType type, string button, AVMsgBoxResponse expected) in new[] {
			(AVMsgBoxType.OK, "OK", AVMsgBoxResponse.OK), (AVMsgBoxType.YES_NO, "Yes", AVMsgBoxResponse.YES), (AVMsgBoxType.YES_NO, "No", AVMsgBoxResponse.NO) })
		{
			// The callback writes each button's response into the shared variable, which is then
			// checked.
			AVMsgBox.Show("Title", "Message", type, r => response = r);
			Assert.True(AVMsgBox.IsShowingDialog());
			Assert.True(Scene.Tap(button));
			Assert.False(AVMsgBox.IsShowingDialog());
			Assert.Equal(expected, response);
		}
	}
}
