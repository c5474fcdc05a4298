/*
 * Shows statistics for one of four lines and animates each change. Start fills the line table with
 * localized names and fixed figures. SetLineData restarts two coroutines: one fades the line name
 * in, and the other counts stations, distance and traffic from the previously shown values to the
 * new ones over two seconds. At the end, the exact values are written and kept as the next
 * starting point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LinesData : MonoBehaviour 
{
	public static LinesData Instance;

	public struct LineInfo
	{
		public string Name;
		public float Distance;
		public float Stations;
		public float PeopleTraffic;
	}

	public Text NameLine;
	public Text NumStations;
	public Text Distance;
	public Text Peoples;

	/// <summary>
	/// These change only when a count animation runs to its end, so an interrupted animation starts
	/// again from the older values.
	/// </summary>
	float lastStations;
	float lastDistance;
	float lastPeoples;

	LineInfo[] linesStat = new LineInfo[4];
	float duration = 2f;
	float durationText = 1f;
	string pasText;
	string stationsText;
	// Use this for initialization
	void Start () 
	{
		Instance = this;
		
		linesStat[0].Name = Localizator.GetString("kolcevaya");
		linesStat[0].Distance = 14.9f;
		linesStat[0].Stations = 12;
		linesStat[0].PeopleTraffic = 400000;

		linesStat[1].Name = Localizator.GetString("line_red");
		linesStat[1].Distance = 8.0f;
		linesStat[1].Stations = 3;
		linesStat[1].PeopleTraffic = 70;

		linesStat[2].Name = Localizator.GetString("line_green");
		linesStat[2].Distance = 9.0f;
		linesStat[2].Stations = 3;
		linesStat[2].PeopleTraffic = 90;

		linesStat[3].Name = Localizator.GetString("line_purple");
		linesStat[3].Distance = 14.0f;
		linesStat[3].Stations = 4;
		linesStat[3].PeopleTraffic = 130;

		pasText = Localizator.GetString("ss_pass");
		stationsText = Localizator.GetString("ss_stations");
	}

	public void SetLineData(int i)
	{
		NameLine.text = linesStat[i].Name;
		// Stopping by name first keeps two animations from writing the same labels at once;
		// stopping by name affects only coroutines that were started by name.
		StopCoroutine("LerpText");
		StopCoroutine("Lerp");
		StartCoroutine("LerpText");
		StartCoroutine("Lerp", i);
	}

	IEnumerator LerpText()
	{
		float end = Time.time + durationText;
		NameLine.color = Color.clear;
		while(Time.time < end)
		{
			var t = (end - Time.time) / durationText;
			t = 1 - t;
			// Each frame lerps from the current colour rather than from clear, so the fade speeds
			// up toward white instead of moving linearly.
			NameLine.color = Color.Lerp(NameLine.color, Color.white, t);
			yield return null;
		}
	}


	IEnumerator Lerp(int i)
	{
		float end = Time.time + duration;
		while(Time.time < end)
		{
			var t = (end - Time.time) / duration;
			t = 1 - t;
			// Values are truncated while counting: halfway from 3 to 12 stations, the label shows
			// 7.
			NumStations.text = "" + (int)Mathf.Lerp(lastStations, linesStat[i].Stations, t)  +  " " + stationsText;
			Distance.text = "" + (int)Mathf.Lerp(lastDistance, linesStat[i].Distance, t) + " km";
			Peoples.text = "" + (int)Mathf.Lerp(lastPeoples, linesStat[i].PeopleTraffic, t) + " " + pasText;
			yield return null;
		}

		lastDistance = linesStat[i].Distance;
		Distance.text = "" + (lastDistance) + " km";
		lastStations = linesStat[i].Stations;
		NumStations.text = "" + (lastStations) + " " + stationsText;
		lastPeoples = linesStat[i].PeopleTraffic;
		Peoples.text = "" + (lastPeoples) + " " + pasText;
	}
}
