/*
 * Holds the experience needed at each of 60 level indices and maps a level to one of four ranks.
 * Ranks change at shown levels 15, 40 and 60. QuickRes advances the saved level while experience
 * covers the target and flags a level-up.
 */
using UnityEngine;

// Level table (experience target of each of 60 levels), ranks and their portraits.
public class UtilSkill : MonoBehaviour
{
	public static UtilSkill Instance;
	static readonly int[] rankLevels = { 15, 40, 60 };

	public int[] lvlCur;
	public bool lvlUpGame;
	public bool Game;
	public GameObject[] persImages;

	void Awake()
	{
		Instance = this;
		if (lvlCur == null || lvlCur.Length == 0)
		{
			// Defaults apply only when none were assigned: index 0 needs 100, index 9 needs 10000.
			lvlCur = new int[60];
			for (int i = 0; i < 60; i++)
				lvlCur[i] = 100 * (i + 1) * (i + 1);
		}
	}

	// Rank 0..3 of a level index (shown level = level + 1).
	public static int Rank(int level)
	{
		int r = 0;
		// Example: index 13 (shown 14) is rank 0, index 14 is rank 1, and index 59 is rank 3.
		while (r < rankLevels.Length && level + 1 >= rankLevels[r])
			r++;
		return r;
	}

	public int HowNextRank(int level)
	{
		int r = Rank(level);
		// Example: index 20 is rank 1, so 40 − 21 = 19 levels remain; the top rank gives 0.
		return r < rankLevels.Length ? rankLevels[r] - (level + 1) : 0;
	}

	public void ChangeImagePers(int level)
	{
		int r = Rank(level);
		for (int i = 0; i < persImages.Length; i++)
			persImages[i].SetActive(i == r);
	}

	public void QuickRes(int level)
	{
		int start = level;
		// Example: with 450 experience from index 0, 100 and 400 are passed, so it stops at index
		// 2. It never goes past index 59.
		while (level < 59 && Stats.Exp >= lvlCur[level])
			level++;
		PlayerPrefs.SetInt("lvlP", level);
		PlayerPrefs.Save();
		if (level > start)
			lvlUpGame = true;
	}
}
