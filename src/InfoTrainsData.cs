/*
 * Fills a train info panel for train index i from fixed per-train string tables and computed speed
 * stats. The Russian or English units are chosen from the system language.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoTrainsData : MonoBehaviour 
{

	public static InfoTrainsData Instance;

	public Text NameUI;
	public Text SpeedUI;
	public Text MaxPutUI;
	public Text PeopleUI;
	public Text WeightUI;

	string[] namesTrains = new string[] // 81-714.2М, 81-717.1, 81-740, 81-541Н
	{
		"81-714.2М",
		"81-717.1",
		"81-740",
		"81-541Н"
	};

	string[] maxSpeed = new string[]
	{
		"90",
		"120",
		"130",
		"140"
	};

	string[] maxOutPut = new string[]
	{
		"4х",
		"4х",
		"4х",
		"4х"
	};

	string[] weight = new string[] 
	{
		"195",
		"190",
		"150",
		"140"
	};

	string[] peoples = new string[]
	{
		"120",
		"140",
		"200",
		"230"
	};
		// Use this for initialization
	void Start () 
	{
		Instance = this;
	}

	public void SetInfo(int i)
	{
		bool Ru = Application.systemLanguage == SystemLanguage.Russian;

		NameUI.text = namesTrains[i];

		// Power is the output prefix followed by twice the speed stat; a stat of 50 gives 100
		// after the prefix.
		SpeedUI.text = maxOutPut[i] + "" +  (int)(Stats.GetSpeedTrain(i) * 2f) + (Ru ? "кВт" : "kW");

		// The stat times 3.6 is the m/s to km/h conversion, truncated: 25 becomes 90.
		MaxPutUI.text = (int)(Stats.GetSpeedTrain(i) * 3.6f) + (Ru ? "км/ч" : "km/h");

		PeopleUI.text = peoples[i];

		WeightUI.text = weight[i] + (Ru ? "т" : "t");

	}


}
