/*
 * Holds the menu clips and plays them by static calls through AudioManager; both objects' Awake
 * must have run first.
 */
using UnityEngine;

public class GameAudioController : MonoBehaviour
{
	public static GameAudioController Instance;

	public AudioClip MenuBongoTry;
	public AudioClip MenuForward;
	public AudioClip MenuBack;

	void Awake()
	{
		Instance = this;
	}

	public static void PlayMenuForward()
	{
		AudioManager.Manager.PlaySound(Instance.MenuForward);
	}

	public static void PlayMenuBack()
	{
		AudioManager.Manager.PlaySound(Instance.MenuBack);
	}
}
