using UnityEngine;

// Result window with the win or the game-over character.
public class WinLoosePers : MonoBehaviour
{
	public static WinLoosePers Instance;
	public GameObject window;
	public GameObject winPers;
	public GameObject loosePers;

	void Awake()
	{
		Instance = this;
	}

	public void OpenLvlUp()
	{
		bool over = UICoinCounter.Instance.GameOver;
		window.SetActive(true);
		winPers.SetActive(!over);
		loosePers.SetActive(over);
	}
}
