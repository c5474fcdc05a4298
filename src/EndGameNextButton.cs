/*
 * Controls the start, custom and speed canvases and the slider images around pausing, resuming and
 * the intro skip. slidersOn records whether OnPause hid the sliders, and the focus and pause
 * callbacks respect it. tutor keeps the custom canvas and sliders hidden on resume until MaySkip
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGameNextButton : MonoBehaviour
{
    public static EndGameNextButton Instance;

    public GameObject CanvasCustom;
    public GameObject CanvasSpeed;
    public GameObject CanvasStart;
    public UnityEngine.UI.Image[] slidersIm;
    public GameObject SkipBtn;

    [HideInInspector]
    public bool tutor=true;
    public LocalizedUILabel unlockNext;

    int levelPlayer;
    int numMap;

    bool accessBtn;
    bool slidersOn = true;

    void Start()
    {
        Instance = this;
        accessBtn = true;

        // The skip button appears only when the launchG key already exists, so the first launch
        // hides it and writes the key for later runs.
        if (PlayerPrefs.HasKey("launchG"))
        {
            SkipBtn.SetActive(true);
        }
        else
        {
           SkipBtn.SetActive(false);
            PlayerPrefs.SetInt("launchG", 1);
           
            PlayerPrefs.Save();
        }

    }

    

    /// <summary>
    /// tutor is cleared before OnResume so that the resume shows the custom canvas and sliders; the
    /// skip button is destroyed last.
    /// </summary>
    public void MaySkip()
    {
       

        StartCutScene.Instance.SkipCut();
        Tumbler.Instance.Reset();
        StartCutScene.Instance.operation = 3;
        tutor = false;
        OnResume();
        OffSkip();
    }

    public void OffSkip()
    {
        Destroy(SkipBtn);
    }

    public void UpdateInfo()
    {
        // Falls back to 15 when no howNext value is stored.
        howNext = PlayerPrefs.GetInt("howNext", 15);
    }

    public void NextLevel()
    {
            CustomLevelLoader.LoadLevel("menu");
     }

    public void OnPause()
    {

        // Clearing slidersOn keeps the focus and pause callbacks from showing the sliders again
        // before OnResume.
        slidersOn = false;
        foreach (Image im in slidersIm)
        {
            im.enabled = false;
        }
        CanvasCustom.SetActive(false);
        CanvasStart.SetActive(false);
    }

    public void StartGame()
    {
        CanvasSpeed.SetActive(true);

        OnResume();

    }

    public void OnResume()
    {
        CanvasStart.SetActive(true);
        if (!tutor)
        {
            CanvasCustom.SetActive(true);
            slidersOn = true;
            foreach (Image im in slidersIm)
            {
                im.enabled = true;
            }
        }
    }

    /// <summary>
    /// Slider images hide while the app lacks focus or is paused and reappear when it returns,
    /// unless OnPause hid them.
    /// </summary>
    void OnApplicationFocus(bool hasFocus)
    {
        foreach (Image im in slidersIm)
        {
            im.enabled = hasFocus && slidersOn;
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        foreach (Image im in slidersIm)
        {
            im.enabled = !pauseStatus && slidersOn;
        }
    }

    int howNext;
}
