/*
 * Keeps the chosen train index in PlayerPrefs. On selection it refreshes the depot info and skins;
 * each train owns four skin slots, so train 2 starts at slot 8.
 */
using UnityEngine;

// The train the player picks in the depot ("playerTrain").
public class MenuController : MonoBehaviour
{
	public static MenuController Instance;
	public int currentTrain;

	void Awake()
	{
		Instance = this;
		currentTrain = PlayerPrefs.GetInt("playerTrain", 0);
	}

	public void SelectTrain(int i)
	{
		currentTrain = i;
		PlayerPrefs.SetInt("playerTrain", i);
		PlayerPrefs.Save();
		InfoTrainsData.Instance.SetInfo(i);
		ChangeSkinTrain.Instance.SetColorTrain(i * 4);
		ChangeSkinTrain.Instance.SetLastCurrent();
		ChangeSkinTrain.Instance.LoadSkin(i * 4);
	}
}
