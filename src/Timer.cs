using UnityEngine;

// Adds each run's time to the saved total ("timeTotal", seconds).
public class Timer : MonoBehaviour
{
	public static Timer Instance;
	float startTime;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		startTime = Time.timeSinceLevelLoad;
	}

	public void CheckTimeFinal()
	{
		PlayerPrefs.SetInt("timeTotal", PlayerPrefs.GetInt("timeTotal", 0) + Mathf.RoundToInt(Time.timeSinceLevelLoad - startTime));
		PlayerPrefs.Save();
		startTime = Time.timeSinceLevelLoad;
	}
}
