/*
 * Keeps a stack of menus of which only the top one's panel is shown. Displaying a menu hides the
 * current top and pushes the new one. Popping hides and removes the top, then shows the one below,
 * or quits when none is left. Start hides the six other menus and pushes MainMenu, and Update
 * passes Escape to the top menu, whose OnBackButtonPressed pops by default.
 */
using UnityEngine;
using System.Collections.Generic;

public class NMenuManager : MonoBehaviour
{
	public enum ShopMenuType
	{
		Coins,
		Gems,
	}

	public static NMenuManager Manager;

	public IMenu MainMenu;
	public IMenu SettingsMenu;
	public IMenu MissionsMenu;
	public IMenu FriendsMenu;
	public IMenu CharacterSelectMenu;
	public IMenu ShopMenu;
	public IMenu FreeCoinsGemsMenu;

	private List<IMenu> menus = new List<IMenu>();

	public IMenu TopMenu
	{
		get { return menus.Count > 0 ? menus[menus.Count - 1] : null; }
	}

	void Awake()
	{
		Manager = this;
	}

	void Start()
	{
		foreach (IMenu menu in new IMenu[] { SettingsMenu, MissionsMenu, FriendsMenu, CharacterSelectMenu, ShopMenu, FreeCoinsGemsMenu })
		{
			menu.Hide();
		}
		DisplayMenu(MainMenu);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && TopMenu != null)
		{
			TopMenu.OnBackButtonPressed();
		}
	}

	private void DisplayMenu(IMenu menu)
	{
		if (TopMenu != null)
		{
			TopMenu.Hide();
		}
		menus.Add(menu);
		menu.Show();
	}

	public void DisplaySettingsMenu()
	{
		DisplayMenu(SettingsMenu);
	}

	public void DisplayMissionsMenu()
	{
		DisplayMenu(MissionsMenu);
	}

	public void DisplayFriendsMenu()
	{
		DisplayMenu(FriendsMenu);
	}

	public void DisplayCharacterSelect()
	{
		DisplayMenu(CharacterSelectMenu);
	}

	public void DisplayShopMenu(ShopMenuType type, string openedFrom)
	{
		GoogleAnalytics.Instance.LogEvent("Shop", "Open " + type, openedFrom, 1);
		DisplayMenu(ShopMenu);
	}

	public void DisplayFreeCoinsGemsMenu()
	{
		DisplayMenu(FreeCoinsGemsMenu);
	}

	// Popping the last menu quits the game.
	public void PopMenu()
	{
		// Needs a non-empty stack, since TopMenu is null otherwise.
		TopMenu.Hide();
		menus.RemoveAt(menus.Count - 1);
		if (TopMenu == null)
		{
			Application.Quit();
		}
		else
		{
			TopMenu.Show();
		}
	}

	// The run itself is not part of the menus: they are left, and the run is counted.
	public void PlayGame()
	{
		// The menu stays on the stack, so TopMenu still names it while no panel shows.
		TopMenu.Hide();
		PlayerData.NumTimesPlayed++;
		PlayerData.RunsDone++;
	}
}
