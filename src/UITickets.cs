/*
 * Shows tickets against the maximum and shifts the label colour from the normal to the warning
 * colours as tickets approach it.
 */
using UnityEngine;

public class UITickets : MonoBehaviour {
    public UILabel label;
    public UITexture lightsOn;
    public AnimationCurve curve;
    public Color normColor;
    public Color normOutlineColor;
    public Color overSpeedColor;
    public Color overSpeedOutlineColor;
    private int lastValue;
    private float startTime;
    void Start()
    {
        if (!label) label = GetComponent<UILabel>();
        if (!label) Destroy(this);
        lastValue = GameController.Instance.tickets;
        if (lightsOn) lightsOn.gameObject.SetActive(false);
    }

    void Update()
    {
		label.text = GameController.Instance.tickets + "/" + GameController.Instance.maxTickets;
        if (lightsOn)
        {
            // A change in the count cancels pending DisableLights calls and shows the lights; a
            // new DisableLights call one second ahead is queued every frame while lightsOn is set.
            if (GameController.Instance.tickets != lastValue)
            {
                CancelInvoke();
                lightsOn.gameObject.SetActive(true);
                lastValue = GameController.Instance.tickets;
            }
        Invoke("DisableLights", 1f);
        }
        // The float cast keeps the ratio fractional; for example, 3 of 6 tickets gives 0.5,
        // halfway between the two colours.
        label.color = Color.Lerp(normColor, overSpeedColor, (float)GameController.Instance.tickets / GameController.Instance.maxTickets);
        label.effectColor = Color.Lerp(normOutlineColor, overSpeedOutlineColor, (float)GameController.Instance.tickets / GameController.Instance.maxTickets);
    }
    void DisableLights()
    {
        lightsOn.gameObject.SetActive(false);
    }
}
