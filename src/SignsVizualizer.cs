using UnityEngine;

// Speed limits (station, open line) in the speedometer's unit; shows the one in force.
public class SignsVizualizer : MonoBehaviour
{
	public static SignsVizualizer Instance;
	public string[] warningLimit = new string[2];

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		UISpeedometer.Instance.labelWarning.text = warningLimit[Train.player.currentStation ? 0 : 1];
	}
}
