using UnityEngine;

// Game scene menu state: CityWin while the player continues after a won run (winNow), else Default.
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
		State = winNow ? NGameMenuState.CityWin : NGameMenuState.Default;
	}
}
