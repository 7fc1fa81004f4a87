/*
 * A single sound player: Awake stores the instance, and clips play one-shot through Source.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;

	public AudioSource Source;

	void Awake()
	{
		Manager = this;
	}

	public void PlaySound(AudioClip clip)
	{
		Source.PlayOneShot(clip);
	}
}
