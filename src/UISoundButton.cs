/*
 * Shows the on or off widget for the sound setting; SwitchSound flips the setting and updates both
 * widgets to match.
 */
using UnityEngine;

public class UISoundButton : MonoBehaviour
{
	public UIWidget on;
	public UIWidget off;
	// Use this for initialization
	void Start()
	{
		on.alpha = UserSettings.SoundEnabled ? 1 : 0;
		off.alpha = UserSettings.SoundEnabled ? 0 : 1;
	}

	public void SwitchSound()
	{
		UserSettings.SetSoundEnabled(!UserSettings.SoundEnabled);

		on.alpha = UserSettings.SoundEnabled ? 1 : 0;
		off.alpha = UserSettings.SoundEnabled ? 0 : 1;
	}
}
