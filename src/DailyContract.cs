/*
 * Opens a contract panel by hiding the regular GUI containers and the daily button, then replays
 * the panel's slide tween from its start. Agree reveals the accepted image and the resume button,
 * and Close restores the hidden GUI.
 */
using UnityEngine;

public class DailyContract : MonoBehaviour 
{
	public GameObject DailyButton;

	public GameObject[] GuiContainer;

	public TweenTransform contractMove;

	public GameObject Menu;

	public GameObject AgreeImage;
	public GameObject ResumeButton;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OpenMenu()
	{
		foreach(var x in GuiContainer)
			x.SetActive(false);

		DailyButton.SetActive(false);

		Menu.SetActive(true);

		contractMove.ResetToBeginning();
		contractMove.PlayForward();
	}

	public void Agree()
	{
		AgreeImage.SetActive(true);
		ResumeButton.SetActive(true);
	}

	public void Close()
	{
		foreach(var x in GuiContainer)
			x.SetActive(true);
		
		DailyButton.SetActive(true);
		
		Menu.SetActive(false);
	}
}
