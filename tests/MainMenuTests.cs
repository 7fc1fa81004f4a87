/*
 * Tests the main menu: its first state, the slide to each other menu and back, the buttons'
 * animations, tap to play, the free gem video, and the back key's quit dialog. Some assertions
 * come right after a tap and others after Scene.Settle, so they check both the state while the
 * slide runs and the state once it ends.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
	[Fact]
	public void StartsOnTheMainMenu()
	{
		Assert.Same(Scene.MainMenu, Scene.Manager.TopMenu);
		Assert.True(Scene.MainMenu.IsPanelShowing());
		Assert.Equal("Gran", Scene.GranRun.Character.name);
		Assert.Equal(0.9375f, Scene.MainMenu.PaintSplat.scale.x, 4);
		Assert.Equal("1", Scene.MainMenu.FreeStuffFront.text);
		Assert.Equal("1", Scene.MainMenu.FreeStuffBack.text);
		Assert.True(Scene.MainMenu.FreeStuff.gameObject.activeSelf);
	}

	[Fact]
	public void EachButtonOpensItsMenuAfterTheSlideAndBackShowsTheMainMenuAgain()
	{
		NMenuManager manager = Scene.Manager;
		var buttons = new (string, IMenu)[] { ("Settings", manager.SettingsMenu), ("Daily", manager.MissionsMenu),
			("Friends", manager.FriendsMenu), ("Characters", manager.CharacterSelectMenu), ("Shop", manager.ShopMenu) };
		// The camera is moved to y = 2 here, and every round trip below is expected to leave the
		// main camera at that height.
		Scene.GranRun.CameraTransforms[0].position = new Vector3(1, 2, 3);
		foreach ((string button, IMenu menu) in buttons)
		{
			GameObject character = Scene.GranRun.Character;
			Assert.True(Scene.Tap(button));
			// A second tap during the slide still finds Daily showing, but after settling the
			// first button's menu is on top, so it does not change the target.
			Assert.True(Scene.Tap("Daily"));
			Assert.Same(Scene.MainMenu, manager.TopMenu);
			Scene.Settle();
			Assert.Same(menu, manager.TopMenu);
			Assert.True(menu.IsPanelShowing());
			Assert.False(Scene.MainMenu.IsPanelShowing());
			Back();
			Assert.Same(Scene.MainMenu, manager.TopMenu);
			Assert.True(Scene.MainMenu.IsPanelShowing());
			// Coming back to the main menu replaces the character object.
			Assert.NotSame(character, Scene.GranRun.Character);
			Assert.Equal(2f, Scene.GranRun.MainCamera.position.y);
		}
		// Counting by Split length minus one gives five forward sounds, one per button, so the
		// extra Daily taps make none.
		Assert.Equal(5, Output.ToString().Split("(sound: MenuForward)").Length - 1);
		Assert.Contains("(analytics: Shop, Open Coins, MainMenu, 1)", Output.ToString());
	}

	[Fact]
	public void ButtonsSlideInFromTheirHiddenSpots()
	{
		Press("Settings");
		Assert.Equal(-5f, Scene.MainMenu.DailyObject.transform.localPosition.y);
		// One frame after going back, the Settings button is on its way in, between 4 and 5, and
		// it reaches 0 once settled.
		Scene.Back();
		Frame();
		float y = Scene.MainMenu.SettingsObject.transform.localPosition.y;
		Assert.InRange(y, 4f, 5f);
		Scene.Settle();
		Assert.Equal(0f, Scene.MainMenu.SettingsObject.transform.localPosition.y);
		Assert.Equal(0f, Scene.MainMenu.FreeButtonObject.transform.localPosition.x);
		Assert.Equal(1f, Scene.MainMenu.TapToPlayObject.GetComponent<TweenAlpha>().value);
	}

	[Fact]
	public void TapToPlayCountsTheRunAndSlidesOut()
	{
		Press("TapToPlay");
		Assert.False(Scene.MainMenu.IsPanelShowing());
		Assert.Equal(1, PlayerData.NumTimesPlayed);
		Assert.Equal(1, PlayerData.RunsDone);
		Assert.Equal(-5f, Scene.MainMenu.TapToPlayObject.GetComponent<TweenPosition>().to.y);
		Assert.Contains("(sound: MenuBongoTry)", Output.ToString());
	}

	[Fact]
	public void FreeGemVideoGivesOneSavedGem()
	{
		Press("FreeStuff");
		Assert.True(AVMsgBox.IsShowingDialog());
		Assert.Equal("You earned 1 Gem(s)!", Scene.MsgBox.Message.text);
		Assert.True(Scene.MsgBox.OK.gameObject.activeSelf);
		Assert.False(Scene.MsgBox.Yes.gameObject.activeSelf);
		Assert.False(Scene.MainMenu.FreeStuff.gameObject.activeSelf);
		Assert.Equal(1, GameData.GemsToSpend);
		Assert.Equal(1, PlayerData.Gems);
		// Saving and then building a new scene from the same files shows the gem is kept.
		PlayerPrefs.Save();
		Scene = new Scene(FriendsFile, PrefsFile);
		Assert.Equal(1, GameData.GemsToSpend);
	}

	[Fact]
	public void BackKeySavesThenAsksAndYesQuits()
	{
		Back();
		Assert.True(File.Exists(PrefsFile));
		Assert.StartsWith("Gran still needs your help!", Scene.MsgBox.Message.text);
		// A back press while the dialog is open leaves it open, so No can still be tapped.
		Back();
		Assert.True(Scene.Tap("No"));
		Assert.False(AVMsgBox.IsShowingDialog());
		Back();
		Press("Yes");
		Assert.True(Application.isQuitting);
	}
}
