/*
 * Shows the recommended and maximum train speeds and links the throttle slider to the player
 * train's vertical input, which stays at zero while the game does not let the train move.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpeedLeveler : MonoBehaviour
{
    public delegate void ChangeSpeed();
    /// <summary>
    /// The empty default handler lets OnChange raise the event with no subscribers.
    /// </summary>
    public static event ChangeSpeed OnChanged = delegate { };
    public UILabel maxSpeedLabel, recomendedSpeedLabel;
    public Slider recomendedSlider;
    public Slider slider;
    public static bool autobotMode = false;
    void Update()
    {
        // Speeds are in metres per second and 3.6 turns them into km/h. For example, a
        // recommendation of 20 m/s shows 72 and, with a maxSpeed of 40, puts the slider at 0.5.
        recomendedSpeedLabel.text = (TrainSpeedControlManager.Instance.speedRecomendation * 3.6f).ToString("0");
        recomendedSlider.value = MpsToSliderValue(TrainSpeedControlManager.Instance.speedRecomendation);
        maxSpeedLabel.text = (Train.player.trainController.maxSpeed * 3.6f).ToString();
        if (autobotMode)
        {
            Train.player.trainUserController.vertical = recomendedSlider.value;
        }

        if (GameController.Instance.moveTrain)
        {
            slider.value = Train.player.trainUserController.vertical;
        }
        else
        {
            slider.value = 0f;
            Train.player.trainUserController.vertical = 0f;
            Train.player.canMove = false;
        }
    }
    float MpsToSliderValue(float i)
    {
        return i / Train.player.trainController.maxSpeed;
    }
    public void OnChange()
    {
        if (GameController.Instance.moveTrain && Train.player.canMove)
        {
            Train.player.trainUserController.vertical = slider.value;
            OnChanged();
        }
    }
}
