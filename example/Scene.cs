using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The engine's and the scene's part: the scene's objects made in code, frames, taps, the back key,
// and what a player would see.
public class Scene
{
	public MenuMain2 MainMenu;
	public MenuFriendsAndLeaderboards FriendsMenu;
	public AVMsgBox MsgBox;
	public csGranRun GranRun;
	public NMenuManager Manager;

	public Scene(string friendsFile, string prefsFile)
	{
		Engine.NewScene(prefsFile);
		// Set after NewScene, which would otherwise null this static field again.
		DalvaTra.ZalmeLix.FriendsFile = friendsFile;
		MainMenu = Make<MenuMain2>("MainMenu");
		MainMenu.FreeStuffFront.transform.parent = MainMenu.FreeStuff.transform;
		MainMenu.FreeStuffBack.transform.parent = MainMenu.FreeStuff.transform;
		FriendsMenu = Make<MenuFriendsAndLeaderboards>("FriendsMenu");
		FriendsMenu.RunsCompletePanel.AddComponent<tk2dUIItem>();
		Child("Texts", FriendsMenu.RunsCompletePanel.transform);
		FriendsMenu.FacebookProfileImage.AddComponent<MeshRenderer>();
		// The rows' prefabs are not shown: they wait under a hidden holder, and their clones show.
		GameObject prefabs = Child("Prefabs", FriendsMenu.Panel.transform);
		prefabs.SetActive(false);
		foreach (string prefab in new[] { "FriendsName", "FriendsScore", "BackgroundPanel1", "BackgroundPanel2", "RunsPanel", "RunsCompletePanel",
			"FacebookImage", "FacebookProfileImage", "RunsCompleteFrontText", "RunsCompleteBackText", "RunsFrontText", "RunsBackText" })
		{
			// Each name must be a public field of the menu; a field that holds a component is
			// moved through its gameObject.
			object value = typeof(MenuFriendsAndLeaderboards).GetField(prefab).GetValue(FriendsMenu);
			(value as GameObject ?? ((Component)value).gameObject).transform.parent = prefabs.transform;
		}
		// Blank art for the connect panel.
		FriendsMenu.FacebookPanel.AddComponent<tk2dSprite>();
		FriendsMenu.FriendsParent.parent = FriendsMenu.FriendsScrollObject.transform;
		FriendsMenu.ScoresParent.parent = FriendsMenu.ScoreScrollObject.transform;
		MsgBox = Make<AVMsgBox>("AVMsgBox");
		Make<AudioManager>("AudioManager");
		Make<GameAudioController>("GameAudioController");
		GranRun = Make<csGranRun>("csGranRun");
		// One child per CutsceneCameraTransform name, in the enum's order, so
		// CameraTransforms[(int)value] is that value's place.
		GranRun.CameraTransforms = Enum.GetNames(typeof(CutsceneCameraTransform)).Select(n => Child(n, GranRun.transform).transform).ToArray();
		// Made without Make so that MainMenu and FriendsMenu are set before Fill, which fills only
		// fields still null and so gives only the other menu fields fresh IMenu objects.
		Manager = new GameObject("NMenuManager").AddComponent<NMenuManager>();
		Manager.MainMenu = MainMenu;
		Manager.FriendsMenu = FriendsMenu;
		Fill(Manager);
		Settle();
	}

	private static T Make<T>(string name) where T : Component
	{
		// AddComponent runs Awake at once on this active object, before Fill, so Awake sees the
		// fields still empty; Start, on the first frame, sees them filled.
		T component = new GameObject(name).AddComponent<T>();
		Fill(component);
		return component;
	}

	private static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	// Each public field left empty gets a fresh child named after it, under the panel if there is one.
	private static void Fill(Component component)
	{
		Transform parent = component.transform;
		FieldInfo panel = component.GetType().GetField("Panel");
		if (panel != null)
		{
			panel.SetValue(component, Child("Panel", parent));
			parent = ((GameObject)panel.GetValue(component)).transform;
		}
		// Fields already set are skipped, as are value-type fields, whose boxed values are never
		// null.
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(component) == null))
		{
			Type type = field.FieldType;
			if (type == typeof(AudioClip))
			{
				field.SetValue(component, new AudioClip { name = field.Name });
			}
			else if (type == typeof(IMenu))
			{
				field.SetValue(component, Make<IMenu>(field.Name));
			}
			else if (type == typeof(GameObject) || type == typeof(Transform) || type.IsSubclassOf(typeof(Component)))
			{
				GameObject child = Child(field.Name, parent);
				// A field of any other type, such as a string or an array, stays null.
				field.SetValue(component, type == typeof(GameObject) ? child : type == typeof(Transform) ? child.transform : child.AddComponent(type));
			}
		}
	}

	// Frames run until the slides have ended.
	public void Settle()
	{
		Engine.RunFrames(1f);
	}

	private static IEnumerable<GameObject> Showing(Transform t)
	{
		// An inactive object ends the walk for its whole subtree; the root's own parents are not
		// checked.
		if (!t.gameObject.activeSelf)
		{
			return Enumerable.Empty<GameObject>();
		}
		return new[] { t.gameObject }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Showing(t.GetChild(i))));
	}

	// A dialog that is open takes the taps; else the menu on top does.
	public bool Tap(string name, int number = 1)
	{
		Transform root = AVMsgBox.IsShowingDialog() ? MsgBox.Panel.transform : Manager.TopMenu.transform;
		// The walk is pre-order: for "Play 2" the first showing Play button is skipped and the
		// second is tapped; same-named objects without a tk2dUIItem don't count.
		tk2dUIItem button = Showing(root).Where(o => o.name == name).Select(o => o.GetComponent<tk2dUIItem>())
			.Where(b => b != null).Skip(number - 1).FirstOrDefault();
		if (button != null)
		{
			button.SimulateClick();
		}
		return button != null;
	}

	public void Back()
	{
		// Only recorded: NMenuManager.Update sees it during the next frame Settle runs, and
		// RunFrames clears it after that frame.
		Engine.PressKey(KeyCode.Escape);
	}

	// One input line: "back", or a button's name with an optional number among those of that name.
	public string Input(string line)
	{
		List<string> words = line.Trim().Split(' ').ToList();
		int number = 1;
		// "Friends 2" gives the name Friends and the number 2; a lone "3" stays a name because of
		// the Count test. A failed TryParse still sets number to 0, which the Math.Max below turns
		// back into 1.
		if (words.Count > 1 && int.TryParse(words.Last(), out number))
		{
			words.RemoveAt(words.Count - 1);
		}
		string name = string.Join(" ", words);
		string answer = "";
		if (name == "back")
		{
			Back();
		}
		else if (!Tap(name, Math.Max(number, 1)))
		{
			answer = "(no button " + line.Trim() + " is showing)\n";
		}
		Settle();
		return answer + (Application.isQuitting ? "(the game quits)" : Describe());
	}

	public string Describe()
	{
		IMenu top = Manager.TopMenu;
		List<string> lines = new List<string>();
		lines.Add("== " + (top != null && top.IsPanelShowing() ? top.gameObject.name : "no menu showing") + " ==");
		// Until CreateCharacter runs, this is the blank child that Fill made for the Character
		// field.
		lines.Add("  character: " + GranRun.Character.name);
		AddItems(lines, top);
		if (AVMsgBox.IsShowingDialog())
		{
			lines.Add("-- dialog --");
			AddItems(lines, MsgBox);
		}
		return string.Join("\n", lines);
	}

	// Buttons show as [name], texts as name: text, sprites and pictures as <name>.
	private static void AddItems(List<string> lines, Component root)
	{
		foreach (GameObject o in Showing(root.transform))
		{
			tk2dTextMesh text = o.GetComponent<tk2dTextMesh>();
			MeshRenderer picture = o.GetComponent<MeshRenderer>();
			// One object can give up to three lines, picture, button and text in that order; a
			// MeshRenderer counts only once it has a material.
			if (o.GetComponent<tk2dSprite>() != null || (picture != null && picture.material != null))
			{
				lines.Add("  <" + o.name + ">");
			}
			if (o.GetComponent<tk2dUIItem>() != null)
			{
				lines.Add("  [" + o.name + "]");
			}
			if (text != null && !string.IsNullOrEmpty(text.text))
			{
				lines.Add("  " + o.name + ": " + text.text.Replace(Environment.NewLine, Environment.NewLine + "    "));
			}
		}
	}
}
