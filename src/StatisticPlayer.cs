/*
 * Awake loads the saved level index ("lvlP", default 0) and derives the rank from it; GetNameRank
 * fetches rank names from the localizer.
 */
using UnityEngine;

public class StatisticPlayer : MonoBehaviour
{
	public static StatisticPlayer Instance;
	public int curLevel;
	public int zvanie;

	void Awake()
	{
		Instance = this;
		curLevel = PlayerPrefs.GetInt("lvlP", 0);
		zvanie = UtilSkill.Rank(curLevel);
	}

	public string GetNameRank(int i)
	{
		return Localizator.GetString("rank" + i);
	}
}
