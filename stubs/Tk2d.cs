// Stand-in for the 2D Toolkit (tk2d) sprites, texts, buttons and scroll areas that the menus use.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;

	// The host's tap on the button.
	public void SimulateClick()
	{
		if (OnClick != null)
		{
			OnClick();
		}
	}
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
}

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = new Vector3(1, 1, 1);
}

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float ContentLength;
	public float Value;

	public void SetScrollPercentWithoutEvent(float percent)
	{
		Value = percent;
	}
}
