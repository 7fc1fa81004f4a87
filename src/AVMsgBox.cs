/*
 * Runs a single message box. Awake stores the instance that the static Show and IsShowingDialog
 * use, and Start wires the three buttons and hides the panel. Show fills the texts, shows either
 * OK alone or Yes and No, keeps the callback and opens the panel.
 */
using UnityEngine;
using System;

public enum AVMsgBoxType
{
	OK,
	YES_NO,
}

public enum AVMsgBoxResponse
{
	OK,
	YES,
	NO,
}

public class AVMsgBox : MonoBehaviour
{
	private static AVMsgBox instance;

	public GameObject Panel;
	public tk2dTextMesh Title;
	public tk2dTextMesh Message;
	public tk2dUIItem OK;
	public tk2dUIItem Yes;
	public tk2dUIItem No;

	private Action<AVMsgBoxResponse> callback;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		OK.OnClick += () => Close(AVMsgBoxResponse.OK);
		Yes.OnClick += () => Close(AVMsgBoxResponse.YES);
		No.OnClick += () => Close(AVMsgBoxResponse.NO);
		Panel.SetActive(false);
	}

	public static void Show(string title, string message, AVMsgBoxType type, Action<AVMsgBoxResponse> callback)
	{
		instance.Title.text = title;
		instance.Message.text = message;
		instance.OK.gameObject.SetActive(type == AVMsgBoxType.OK);
		instance.Yes.gameObject.SetActive(type == AVMsgBoxType.YES_NO);
		instance.No.gameObject.SetActive(type == AVMsgBoxType.YES_NO);
		instance.callback = callback;
		instance.Panel.SetActive(true);
	}

	public static bool IsShowingDialog()
	{
		return instance.Panel.activeSelf;
	}

	private void Close(AVMsgBoxResponse response)
	{
		Panel.SetActive(false);
		// The panel is hidden before the callback runs, so a callback that calls Show again leaves
		// the new dialog open.
		callback(response);
	}
}
