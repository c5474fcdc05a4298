using UnityEngine;

// Game scene menu state: Default while driving, CityWin once the player continues after a won run.
public class NGameMenu : MonoBehaviour
{
	public static NGameMenu Instance;
	public enum NGameMenuState { Default, CityWin }
	public NGameMenuState State;
	public bool winNow;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (winNow)
		{
			State = NGameMenuState.CityWin;
		}
	}
}
