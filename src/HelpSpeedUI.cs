/*
 * Update sets the hint's alpha to 1 or 0 every frame. StopHelp hides it, and Reset takes the
 * setting again from GameController.speedHelp.
 */
using UnityEngine;

// The throttle hint, shown while visibleHelp.
public class HelpSpeedUI : MonoBehaviour
{
	public static HelpSpeedUI Instance;
	public bool visibleHelp;
	public UIWidget hint;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		hint.alpha = visibleHelp ? 1 : 0;
	}

	public void StopHelp()
	{
		visibleHelp = false;
	}

	public void Reset()
	{
		visibleHelp = GameController.Instance.speedHelp;
	}
}
