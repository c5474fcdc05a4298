/*
 * Shows the player train's speed in the unit chosen in PlayerPrefs, colours the readout when
 * overspeeding and drives the speed help hint. Awake sets the unit factor and labels, and Start
 * writes matching warning limits into SignsVizualizer. Update converts, colours and flashes each
 * frame.
 */
using UnityEngine;

public class UISpeedometer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other components can reach it in their Start.
    /// </summary>
    public static UISpeedometer Instance;
    public Color normColor;
    public Color normOutlineColor;
    public Color overSpeedColor;
    public Color overSpeedOutlineColor;
    public Color WarningNormColor;
    public Color WarningColor;
    public UILabel labelWarning;
    public UILabel warningMark, label, speedMark;

    public UITexture lightsOn;
    public AnimationCurve curve;
    [HideInInspector]
    public float speedKoef = 1f;
    public string speedMetric = "км/ч";

    private float startTime;
    void Awake()
    {
        Instance = this;
        // A saved systemSpeed of 0, which is also the default, selects km/h with factor 3.6; any
        // other value selects mph.
        if (PlayerPrefs.GetInt("systemSpeed", 0) == 0)
        {
            CDebug.Log("KMH");
            speedKoef = 3.6f;
            speedMetric = "км/ч";
            if (Application.systemLanguage == SystemLanguage.English)
            {
                speedMetric = "kph";
            }
            else
            {
                speedMetric = "км/ч";
            }
            speedMark.text = speedMetric;
            warningMark.text = speedMetric;
        }
        else
        {
            CDebug.Log("миль/ч");
            // Converts metres per second to mph.
            speedKoef = 2.237f;
            speedMetric = "миль/ч";
            if (Application.systemLanguage == SystemLanguage.English)
            {
                speedMetric = "mph";
            }
            else
            {
                speedMetric = "миль/ч";
            }
            speedMark.text = speedMetric;
            warningMark.text = speedMetric;
        }
    }
    void Start()
    {
        if (!label) label = GetComponent<UILabel>();
        if (!label) Destroy(this);

        // The two warning limits are stored as text in the same unit as the display.
        if (PlayerPrefs.GetInt("systemSpeed", 0) == 0)
        {
            SignsVizualizer.Instance.warningLimit[0] = "50";
            SignsVizualizer.Instance.warningLimit[1] = "110";
        }
        else
        {
            SignsVizualizer.Instance.warningLimit[0] = "30";
            SignsVizualizer.Instance.warningLimit[1] = "80";
        }
    }
    void Update()
    {
        // Speed is multiplied by the unit factor and rounded; for example, 12.5 m/s with factor
        // 3.6 shows 45.
        label.text = "" + Mathf.RoundToInt(Train.player.trainController.speed * speedKoef);
        if (lightsOn)
        {
            // While overspeeding, startTime keeps moving to now, so the curve is held at 0. Once
            // overspeeding stops, the curve plays out from that moment; half a second later it is
            // read at 0.5.
            if (TrainSpeedControlManager.Instance.isOverSpeeding)
                startTime = Time.timeSinceLevelLoad;
            lightsOn.alpha = curve.Evaluate(Time.timeSinceLevelLoad - startTime);
        }

        if (TrainSpeedControlManager.Instance.isOverSpeeding)
        {
            label.color = overSpeedColor;
            label.effectColor = overSpeedOutlineColor;
            speedMark.color = overSpeedColor;
            speedMark.effectColor = overSpeedOutlineColor;
            labelWarning.color = WarningColor;
            warningMark.color = WarningColor;
            HelpSpeedUI.Instance.StopHelp();
        }
        else
        {
            label.color = normColor;
            label.effectColor = normOutlineColor;
            speedMark.color = normColor;
            speedMark.effectColor = normOutlineColor;
            labelWarning.color = WarningNormColor;
            warningMark.color = WarningNormColor;
            // Without overspeed, the hint stops only when help is off and the engine speed is
            // above 10; otherwise it is reset.
            if (GameController.Instance.activateHelp == false && TrainEngineRelease.Instance.speed > 10f)
                HelpSpeedUI.Instance.StopHelp();
            else
                HelpSpeedUI.Instance.Reset();
        }
    }
}
