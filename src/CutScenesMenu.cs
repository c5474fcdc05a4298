/*
 * Shows train cut scenes by switching between per-train camera groups. SelectTrainCut turns off
 * the main camera and turns on auto watching. SelectCam then activates that train's objects, picks
 * a random camera, and picks a new one every 5 seconds through InvokeRepeating. OffCams cancels
 * the repeat and hides every train.
 */
using UnityEngine;

[System.Serializable]
public struct CutSceneItem
{
	public Camera[] cameras;

	public void SelectRandomCam()
	{
		// The integer upper bound is exclusive, so the index always falls inside the array; an
		// empty array makes the indexing below throw.
		var rand = Random.Range(0,cameras.Length);

		foreach(var item in cameras)
			item.gameObject.SetActive(false);

		cameras[rand].gameObject.SetActive(true);
	}
}

public class CutScenesMenu : MonoBehaviour 
{
	public static CutScenesMenu Instance;

	public UISprite SettingsSprite;

	public GameObject MainCam;

	public CutSceneItem[] cameraItems = new CutSceneItem[4];

	public GameObject[] TrainsCut = new GameObject[4];

	int numCut;
	bool continueTween;
	public bool watchAuto;

	void Start () 
	{
		Instance = this;
	}

	public void SelectTrainCut(int num)
	{
		MainCam.SetActive(false);

		watchAuto = true;
		SelectCam(num);
	}

	public void SelectCam(int num)
	{
		numCut = num;

		foreach(var item in TrainsCut)
		{
			item.SetActive(false);
		}

		if(watchAuto == true)
		{
			CancelInvoke("SelectNewCam");
			TrainsCut[num].SetActive(true);
			cameraItems[num].SelectRandomCam();
			InvokeRepeating("SelectNewCam",5,5);
		}
	} 

	public void OffCams()
	{
		foreach(var item in TrainsCut)
		{
			item.SetActive(false);
		}

		CancelInvoke("SelectNewCam");
		watchAuto = false;
	}

	void SelectNewCam()
	{
		TrainsCut[numCut].SetActive(true);		
		cameraItems[numCut].SelectRandomCam();
	}
}
