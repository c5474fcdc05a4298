/*
 * Plays the clip from clips whose name matches, on the shared source, scaled by the saved volume;
 * when sound is off nothing plays.
 */
using UnityEngine;

// Plays a named clip, honouring the sound settings.
public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;
	public AudioSource source;
	public AudioClip[] clips;

	void Awake()
	{
		Instance = this;
	}

	public void Play(string name, float volume)
	{
		if (UserSettings.SoundEnabled)
		{
			source.clip = System.Array.Find(clips, c => c.name == name);
			// Example: a call volume of 0.5 with a saved volume of 0.8 plays at 0.4.
			source.volume = volume * UserSettings.SoundVolume;
			source.Play();
		}
	}
}
