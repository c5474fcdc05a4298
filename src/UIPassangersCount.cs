/*
 * Shows how many passengers are on the train and, when lightsOn is set, restarts a colour tween
 * and a light flash each time that number changes.
 */
using UnityEngine;

public class UIPassangersCount : MonoBehaviour
{
    public UILabel label;

    public UITexture lightsOn;
    public AnimationCurve curve;
    public TweenColor colorPassangers;
    private int lastValue;
    private float startTime;
	void Start() {
        if (!label) label = GetComponent<UILabel>();
        if (!label) Destroy(this);
        lastValue = GameController.Instance.passangersInTrain;
        startTime = -1f;
    }

    void Update() { 
		label.text = "" + GameController.Instance.passangersInTrain;
        if (lightsOn) { 
        if (GameController.Instance.passangersInTrain != lastValue) {
            startTime = Time.timeSinceLevelLoad; 
            colorPassangers.ResetToBeginning();
            colorPassangers.PlayForward();
            lastValue = GameController.Instance.passangersInTrain;
        }
        // The curve is read at the seconds since the last change; startTime starts at -1, so
        // before any change it reads the time since level load plus 1.
        lightsOn.alpha = curve.Evaluate(Time.timeSinceLevelLoad - startTime);
    } }
}
