/*
 * Base menu: Show and Hide toggle Panel, and the back key pops NMenuManager's stack; subclasses
 * may override these.
 */
using UnityEngine;

public class IMenu : MonoBehaviour
{
	public const float TWEEN_POSITION_TIME = 0.3f;

	public GameObject Panel;

	public virtual void Show()
	{
		Panel.SetActive(true);
	}

	public virtual void Hide()
	{
		Panel.SetActive(false);
	}

	public bool IsPanelShowing()
	{
		return Panel.activeSelf;
	}

	public virtual void StartCameraTransition()
	{
	}

	public virtual void OnBackButtonPressed()
	{
		NMenuManager.Manager.PopMenu();
	}
}
