using UnityEngine;

public class GirlPlayButtonControl : MonoBehaviour 
{
	public GameObject GirlIdleBtn;
	public GameObject GirlActionBtn;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// The action button hides itself 3 seconds later and the idle one does not come back until
	/// Replay.
	/// </summary>
	public void PlayGirl()
	{
		GirlIdleBtn.SetActive(false);
		GirlActionBtn.SetActive(true);

		Invoke("DelayOff", 3f);
	}

	public void Replay()
	{
		GirlIdleBtn.SetActive(true);
		GirlActionBtn.SetActive(false);
	}

	bool moveGirl;

	void DelayOff()
	{
		GirlActionBtn.SetActive(false);
	}
}
