/*
 * Mirrors the train's speed as a fraction of its maximum, shown only in the default menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITrainSpeedSlider : MonoBehaviour 
{
	public Slider controlSlider;
	public Slider slider;
	public Image texture;
	public Color32 green, red, pale;
	private float val;
	// Update is called once per frame
	void Update () 
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.Default)
		{
			val = Train.player.trainController.speed / Train.player.trainController.maxSpeed;
			slider.value = val;
			// Within 0.05 of the throttle the bar is pale. Throttle 0.6 over speed 0.5 turns it
			// green, and throttle below speed by more than 0.05 turns it red.
			if (controlSlider.value - 0.05f > slider.value)
				texture.color =green;
			else if (controlSlider.value + 0.05f < slider.value)
				texture.color = red;
			else
				texture.color = pale;
		}
	}
}
