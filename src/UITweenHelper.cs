using UnityEngine;

/// <summary>
/// Holds the sliders tween; the first instance wins, later copies remove this component.
/// </summary>
public class UITweenHelper : MonoBehaviour
{
	public static UITweenHelper Instance;

	public UITweener slidersTween;
	// Use this for initialization
	void Awake()
	{
		if (!Instance)
		{
			Instance = this;
		}
		else
		{
			Destroy(this);
		}
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
