/*
 * Each frame, the player's speed times the speedometer factor is compared with limit 0 at a
 * station and limit 1 elsewhere. A ticket is added once per overspeed episode, on its rising edge,
 * and once on leaving a station while ticketForOut is set.
 */
using UnityEngine;
using System.Globalization;

// Speed rules: overspeed state, fines for each overspeed and for leaving a station unserved, recommended speed.
public class TrainSpeedControlManager : MonoBehaviour
{
	public static TrainSpeedControlManager Instance;
	public bool ticketForOut;
	public float speedRecomendation;
	public bool isOverSpeeding;
	private bool wasAtStation;

	void Awake()
	{
		Instance = this;
	}

	float Limit(int i)
	{
		// Limits are text, parsed with the invariant culture so "60.5" reads the same on every
		// locale.
		return float.Parse(SignsVizualizer.Instance.warningLimit[i], CultureInfo.InvariantCulture);
	}

	public void RecomendationMove()
	{
		// Example: limit 80 with speedKoef 4 gives 80 / 4 × 0.8 = 16 in the train's speed units.
		speedRecomendation = Limit(1) / UISpeedometer.Instance.speedKoef * 0.8f;
	}

	void Update()
	{
		// A station converts to bool through UnityEngine.Object, so a null or destroyed station
		// counts as away.
		bool atStation = Train.player.currentStation;
		bool over = Train.player.trainController.speed * UISpeedometer.Instance.speedKoef > Limit(atStation ? 0 : 1);
		if (over && !isOverSpeeding)
		{
			GameController.Instance.tickets++;
		}
		isOverSpeeding = over;
		if (wasAtStation && !atStation && ticketForOut)
		{
			GameController.Instance.tickets++;
			ticketForOut = false;
		}
		wasAtStation = atStation;
	}
}
