/*
 * Plays the open or close clip through one shared source. Nothing plays while sound is disabled,
 * and a new clip replaces one still playing.
 */
using UnityEngine;

// Door open/close sounds, honouring the sound settings.
public class DoorsSound : MonoBehaviour
{
	public static DoorsSound Instance;
	public AudioSource source;
	public AudioClip open, close;

	void Awake()
	{
		Instance = this;
	}

	public void PlayOpen()
	{
		Play(open);
	}

	public void PlayClose()
	{
		Play(close);
	}

	void Play(AudioClip clip)
	{
		if (UserSettings.SoundEnabled)
		{
			source.clip = clip;
			// Volume is read from the settings on each play, so a change takes effect from the
			// next sound.
			source.volume = UserSettings.SoundVolume;
			source.Play();
		}
	}
}
