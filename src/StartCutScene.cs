/*
 * Runs the intro. The first cut camera shows at once, and every stepTime seconds the next one
 * shows. After the third step, or on SkipCut, all cut cameras go off and the game starts.
 */
using UnityEngine;

// Intro: one cut camera per step, 3 steps; then the game starts.
public class StartCutScene : MonoBehaviour
{
	public static StartCutScene Instance;
	public int operation;
	public GameObject[] cutCameras;
	public float stepTime = 2f;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		operation = 0;
		ShowCamera(0);
		InvokeRepeating("NextStep", stepTime, stepTime);
	}

	void NextStep()
	{
		operation++;
		// With stepTime 2, camera 1 shows at 2 s, camera 2 at 4 s, and at 6 s operation reaches 3
		// and the scene ends.
		if (operation < 3)
			ShowCamera(operation);
		else
			SkipCut();
	}

	public void SkipCut()
	{
		// Stops the repeating NextStep, so a skip made mid-scene can't reach SkipCut a second time
		// and start the game twice.
		CancelInvoke();
		// -1 matches no index, so every cut camera is deactivated.
		ShowCamera(-1);
		EndGameNextButton.Instance.StartGame();
	}

	void ShowCamera(int step)
	{
		for (int i = 0; i < cutCameras.Length; i++)
			cutCameras[i].SetActive(i == step);
	}
}
