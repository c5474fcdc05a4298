/*
 * Static PlayerPrefs accessors for experience, silver and access to maps 2 to 4, plus fixed
 * balance rewards and per-train top speed. Saved speed is in m/s, each SetSpeedTrain cuts it by
 * 1%, and SetSpeedTrainFill stores its share of the base.
 */
using UnityEngine;

// Player's saved totals, map access and train wear (PlayerPrefs).
public static class Stats
{
	public const int TicketScore = 3;
	/// <summary>
	/// Base speeds in km/h for train indices 0 to 3.
	/// </summary>
	static readonly float[] newSpeedKmh = { 90f, 120f, 130f, 140f };

	public static int Exp
	{
		get { return PlayerPrefs.GetInt("exp", 0); }
		set { PlayerPrefs.SetInt("exp", value); }
	}

	public static int Silver
	{
		get { return PlayerPrefs.GetInt("silver", 0); }
		set { PlayerPrefs.SetInt("silver", value); }
	}

	public static int MapAccess2
	{
		get { return PlayerPrefs.GetInt("MapAccess2", 0); }
		set { PlayerPrefs.SetInt("MapAccess2", value); }
	}

	public static int MapAccess3
	{
		get { return PlayerPrefs.GetInt("MapAccess3", 0); }
		set { PlayerPrefs.SetInt("MapAccess3", value); }
	}

	public static int MapAccess4
	{
		get { return PlayerPrefs.GetInt("MapAccess4", 0); }
		set { PlayerPrefs.SetInt("MapAccess4", value); }
	}

	public static int GetBalanceExp()
	{
		return 5;
	}

	public static int GetBalanceSilver()
	{
		return 2;
	}

	public static float GetSpeedTrain(int i)
	{
		// Unsaved speed defaults to the base in m/s: train 0 gives 90 / 3.6 = 25.
		return PlayerPrefs.GetFloat("speedTrain" + i, newSpeedKmh[i] / 3.6f);
	}

	public static void SetSpeedTrain(int i)
	{
		// Example: 25 m/s becomes 24.75; repeated calls compound.
		PlayerPrefs.SetFloat("speedTrain" + i, GetSpeedTrain(i) * 0.99f);
	}

	public static void SetSpeedTrainFill(int i)
	{
		// Example: 24.75 × 3.6 / 90 = 0.99 for train 0.
		PlayerPrefs.SetFloat("speedTrainFill" + i, GetSpeedTrain(i) * 3.6f / newSpeedKmh[i]);
	}
}
