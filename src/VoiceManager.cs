/*
 * Polls the announcement source each frame and fires startEvent or endEvent once per change of its
 * playing state. Both events begin with an empty handler, so raising them needs no null check.
 */
using UnityEngine;

// Raises startEvent/endEvent when the announcement source starts/stops playing.
public class VoiceManager : MonoBehaviour
{
	public delegate void VoiceEvent();
	public static event VoiceEvent startEvent = delegate { };
	public static event VoiceEvent endEvent = delegate { };
	public AudioSource source;
	private bool playing;

	void Update()
	{
		if (source.isPlaying != playing)
		{
			playing = source.isPlaying;
			if (playing)
			{
				startEvent();
			}
			else
			{
				endEvent();
			}
		}
	}
}
