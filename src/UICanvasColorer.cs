/*
 * Flashes a UI Text green when its number rises and red when it falls, then fades it back to its
 * starting colour while the text stays unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvasColorer : MonoBehaviour
{
    private Text textTemp;
    private string lastValue;
    private int lastIntValue;
    private Color defaultColor;
    // Use this for initialization
    void Start()
    {
        textTemp = GetComponent<Text>();
        defaultColor = textTemp.color;
    }

    // Update is called once per frame
    void Update()
    {
        if (textTemp.text != lastValue)
        {
            int lastValue;
            if (int.TryParse(textTemp.text, out lastValue))
            {
                if (lastValue != lastIntValue)
                {
                    if (lastValue > lastIntValue)
                        textTemp.color = Color.green;
                    else
                        textTemp.color = Color.red;
                    lastIntValue = lastValue;
                }
            }
            // Stored even when the text is not a number, so the same text is not parsed again each
            // frame.
            this.lastValue = textTemp.text;
        }
        else
        {
            textTemp.color = Color.Lerp(textTemp.color, defaultColor, RealTime.deltaTime);  
        }
    }
}
