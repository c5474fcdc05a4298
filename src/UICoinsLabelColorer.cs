/*
 * Colours an NGUI label green when its number rises and red when it falls, fading it back to its
 * starting colour while the text is unchanged. With animStats set, it also tells
 * UICoinCounter.Instance which way the value moved.
 */
using UnityEngine;

public class UICoinsLabelColorer : MonoBehaviour
{
	private Color defaultColor;
	private string lastValue;
	private int lastIntValue;
	private UILabel label;
	public bool animStats;
	// Use this for initialization
	void Start()
	{
		label = GetComponent<UILabel>();
		defaultColor = label.color;
	}

	// Update is called once per frame
	void Update()
	{
		if (label.text != lastValue)
		{
			int lastValue;
			if (int.TryParse(label.text, out lastValue))
			{
				if (lastValue != lastIntValue)
				{
					if (lastValue > lastIntValue)
					{
						if (animStats)
						{
							UICoinCounter.Instance.AnimateProgress(true);
						}
						label.color = Color.green;
					}
					else
					{
						if (animStats)
						{
							UICoinCounter.Instance.AnimateProgress(false);
						}
						label.color = Color.red;
					}
					lastIntValue = lastValue;
				}
			}
			this.lastValue = label.text;
		}
		else
		{
			label.color = Color.Lerp(label.color, defaultColor, RealTime.deltaTime);
		}
	}
}
