/*
 * Starts a position tween to a local position, eased in and out.
 */
using UnityEngine;

public static class AVUtility
{
	public static void TweenPositionEaseInOut(GameObject go, float time, Vector3 position)
	{
		TweenPosition.Begin(go, time, position).method = UITweener.Method.EaseInOut;
	}
}
