/*
 * Reads sound settings from PlayerPrefs, defaulting to sound on at full volume. Only the on/off
 * flag has a setter, and it saves at once.
 */
using UnityEngine;

// Sound settings kept in PlayerPrefs.
public static class UserSettings
{
	public static bool SoundEnabled
	{
		get { return PlayerPrefs.GetInt("sound", 1) == 1; }
	}

	public static float SoundVolume
	{
		get { return PlayerPrefs.GetFloat("soundVolume", 1f); }
	}

	public static void SetSoundEnabled(bool enabled)
	{
		PlayerPrefs.SetInt("sound", enabled ? 1 : 0);
		PlayerPrefs.Save();
	}
}
