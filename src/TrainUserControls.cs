/*
 * Drives the player's cab: the throttle value, camera shake, switching between cab, station and
 * extra cameras, door handling at stations, and the lights. Update feeds vertical into the lever
 * animator and turns the action camera tweens on above speed 4. Unless enableOtherCams is set, it
 * also hides the extra cameras each frame. Door and camera buttons go through delayed Invoke
 * calls, and GoInside and GoOutside cancel any pending camera switch.
 */
using UnityEngine;

public class TrainUserControls : MonoBehaviour
{
    private const int camN = 6;
    public static TrainUserControls Instance;

    private Train train;

    private float _vertical;
    public float vertical
    {
        get
        {
            return _vertical;
        }
        set
        {
            // Clamps to 0..1, so 1.3 becomes 1 and -0.2 becomes 0.
            _vertical = Mathf.Clamp01(value);
        }
    }

    public TrainEngineRelease tc;
    public Animator richagAnim;
    public Animator camAnim;

    public Camera camInside;
    public GameObject cameraGUIButton;
    public GameObject guiCam;

    public GameObject camKabina;
    public GameObject trainMesh;

    public GameObject MainCam;

    public GameObject[] CamObjects = new GameObject[4];

    public TweenRotation actionCamRot;
    public TweenPosition[] actionCamPos = new TweenPosition[5];

    float[] tempTweenY = new float[5];
    float[] tempMaxTweenY = new float[5];

    public bool canSwitchCamera;

    public GameObject[] Lights;
   
    public static bool CanMove;
    public static bool enableOtherCams;

    public static bool tryEndRoute;

    void Start()
    {
        Instance = this;
        // Static flags keep their values across scene loads, so they are reset here.
        tryEndRoute = false;
        enableOtherCams = false;
        train = GetComponent<Train>();
        
        UITweenHelper.Instance.slidersTween.PlayForward();
        // Base heights are taken once from each tween's target: a to.y of 1.00 gives 1.02 normally
        // and 1.07 at high throttle. Update then rewrites to.y from these values, so they are not
        // recomputed from the changed targets. actionCamPos needs five entries.
        for (int i = 0; i < 5; i++)
        {
            tempTweenY[i] = actionCamPos[i].to.y + 0.02f;
            tempMaxTweenY[i] = tempTweenY[i] + 0.05f;
        }
    }

    void Update()
    {
        if (richagAnim.gameObject.activeInHierarchy)
        {
            richagAnim.SetFloat("SpeedLevel", vertical);
        }
        // A tc.speed above 4 starts the shake tweens; at or below 4 they are stopped.
        if (tc.speed > 4)
        {
            for (int i = 0; i < 5; i++)
            {
                actionCamPos[i].enabled = true;
            }
            actionCamRot.enabled = true;

            // Above half throttle the cameras shake higher.
            if (vertical > 0.5f)
            {
                for (int i = 0; i < 5; i++)
                {
                    actionCamPos[i].to = new Vector3(actionCamPos[i].to.x, tempMaxTweenY[i], actionCamPos[i].to.z);
                }
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    actionCamPos[i].to = new Vector3(actionCamPos[i].to.x, tempTweenY[i], actionCamPos[i].to.z);
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                actionCamPos[i].enabled = false;
            }
            actionCamRot.enabled = false;
        }

        if (enableOtherCams)
        {
            guiCam.SetActive(true);
        }
        else
        {
            // While enableOtherCams is false, every extra camera is turned off each frame, so a
            // camera picked by ChangeCam lasts only until the next Update. MainCam is turned on
            // once speed passes 0.1.
            guiCam.SetActive(false);
            foreach (GameObject o in CamObjects)
            {

                o.SetActive(false);
            }

            if (tc.speed > 0.1f)
            {
                MainCam.SetActive(true);
            }
        }
    }


    public void SwitchCamera()
    {
        // Works only at a station: the lever click plays and RealSwitch toggles the view half a
        // second later.
        if (train.currentStation)
        {
            if (camAnim.gameObject.activeInHierarchy)
            {
                camAnim.SetTrigger("Click");
            }
            Invoke("RealSwitch", 0.5f);
        }
    }

    public void SwitchDoors()
    {
        if (train.currentStation)
        {
            if (camAnim.gameObject.activeInHierarchy)
            {
                camAnim.SetTrigger("Click");
            }
            TrainSpeedControlManager.Instance.ticketForOut = false;
            // A zero-delay Invoke still defers RealSwitchDoors instead of running it inside this
            // call.
            Invoke("RealSwitchDoors", 0f);
        }
    }

    void RealSwitchDoors()
    {
        GameController.Instance.EnableSpeed();
        // The finish path runs only when the train cannot move, the menu is in its default state
        // and ReadyFinish is set. ReadyFinish is cleared so the path runs once.
        if (!train.canMove && NGameMenu.Instance.State ==NGameMenu.NGameMenuState.Default && GameController.Instance.ReadyFinish)
        {
            GameController.Instance.ReadyFinish = false;
            GameController.Instance.FinishStatus = true;
            GameController.Instance.StopTrainChoose();
            UICoinCounter.Instance.finishGame = true;
        }

        if (train.currentStation.leftDoors && train.currentStation.rightDoors)
        {
            DoorsController.Instance.SwtichAllDoors();
        }
        if (train.currentStation.leftDoors)
        {
            DoorsController.Instance.SwtichAllDoors(true);
        }

        if (train.currentStation.rightDoors)
        {
            DoorsController.Instance.SwtichAllDoors(false);
        }

        // There are two exits from a stop. From the cab with the doors closed, the view moves
        // outside, the open sound plays and the sliders hide. From outside with the doors open,
        // the view returns to the cab, the closing announcement starts, the doors lock and the
        // train restarts.
        if (GameController.Instance.IsTrainStopped)
        {
            if (camInside.gameObject.activeSelf)
            {
                if (!DoorsController.Instance.isOpenDoors())
                {
                    GameController.Instance.Handle.SetActive(false);
                    GoOutside();
                    DoorsSound.Instance.PlayOpen();
                    SoundPlayer.Instance.Play("train_pneumo", 0.4f);
                    RespawnController.Instance.RespawnStation();
                    SetSliders(false);
                    if (OpenChoose)
                    {
                        OpenChoose = false;
                    }
                }
            }

            if (!camInside.gameObject.activeSelf)
            {
                if (DoorsController.Instance.isOpenDoors())
                {
                    GoInside();
                    Informator.Instance.StationExit();
                    GameController.Instance.Handle.SetActive(true);
                    DoorsSound.Instance.PlayClose();
                    UIDoorsButton.lockedDoors = true;
                    UIDoorsButton.enableDoors = false;
                    HelpSpeedUI.Instance.visibleHelp = true;
                    GameController.Instance.StartTrain();
                    WayController.Instance.RespList = false;
                    TrainSpeedControlManager.Instance.RecomendationMove();
                    SetSliders(true);
                    RespawnController.Instance.ClearAll();
                }
            }
        }
    }

    /// <summary>
    /// Playing the slider tween forward shows the sliders and enables help; reversing it hides them
    /// and turns off both help flags.
    /// </summary>
    void SetSliders(bool active)
    {
        if (active)
        {
            UITweenHelper.Instance.slidersTween.PlayForward();
            GameController.Instance.activateHelp = true;
        }
        else
        {
            UITweenHelper.Instance.slidersTween.PlayReverse();
            GameController.Instance.activateHelp = false;
            GameController.Instance.speedHelp = false;
        }
    }

    void RealSwitch()
    {
            if (camInside.gameObject.activeSelf)
            {
                GoOutside();
            }
            else
            {
                GoInside();
            }      
    }
    /// <summary>
    /// Same toggle as RealSwitch, but immediate and without the station check.
    /// </summary>
    public void CamButtonClick()
    {
            if (camInside.gameObject.activeSelf)
            {
                GoOutside();
            }
            else
            {
                GoInside();
            }
        }

    public void GoInside()
    {
        // Cancelling the pending RealSwitch keeps a delayed toggle from undoing this switch.
        CancelInvoke("RealSwitch");

        camInside.gameObject.SetActive(true);
        if (train.currentStation)
        {
            train.currentStation.stationCamera.gameObject.SetActive(false);
        }
        CanMove = false;
        if (camKabina)
        {
            camKabina.SetActive(true);
        }
        if (trainMesh)
        {
            trainMesh.SetActive(false);
        }
    }

    public void GoOutside()
    {
        CancelInvoke("RealSwitch");

        // Without a current station that has a camera, nothing changes and the view stays in the
        // cab.
        if (train.currentStation)
        {
            if (train.currentStation.stationCamera)
            {
                CDebug.Log("Going outside to " + train.currentStation.name + " cam: " + train.currentStation.stationCamera.name, null);
                camInside.gameObject.SetActive(false);
                train.currentStation.stationCamera.gameObject.SetActive(true);

                // Each visit restarts the station camera's position and rotation tweens from their
                // start.
                if (train.currentStation.stationCamera.gameObject.GetComponent<TweenPosition>())
                {
                    train.currentStation.stationCamera.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
                    train.currentStation.stationCamera.gameObject.GetComponent<TweenPosition>().PlayForward();
                    CDebug.Log("Reset Cam", null);
                }

                if (train.currentStation.stationCamera.gameObject.GetComponent<TweenRotation>())
                {
                    train.currentStation.stationCamera.gameObject.GetComponent<TweenRotation>().ResetToBeginning();
                    train.currentStation.stationCamera.gameObject.GetComponent<TweenRotation>().PlayForward();
                    CDebug.Log("Reset CamRot", null);
                }

                CanMove = true;
                if (camKabina)
                {

                    camKabina.SetActive(false);
                }
                if (trainMesh)
                {
                    trainMesh.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Nested delegate that ChooseWindow uses to subscribe; the event starts with an empty handler,
    /// so raising it needs no null check.
    /// </summary>
    public delegate void ChooseWindow();
    public static event ChooseWindow openWindow = delegate { };
    int camIndex;

    /// <summary>
    /// camIndex runs 1 to 6 and then back to 0: from 6 it becomes 7, wraps to 0 and MainCam is
    /// shown. This method does not turn MainCam off for other indexes. CamObjects needs at least
    /// seven entries.
    /// </summary>
    public void ChangeCam()
    {
        camIndex++;
        if (camIndex > 6)
        {
            camIndex = 0;
        }

        foreach (GameObject o in CamObjects)
        {

            o.SetActive(false);
        }

        if (camIndex != 0)
        {
            CamObjects[camIndex].SetActive(true);

        }
        else
        {
            MainCam.SetActive(true);
        }
    }

    /// <summary>
    /// Shows CamObjects[camIndex] before advancing and wraps past 3, so it cycles 0, 1, 2, 3 and
    /// needs four entries. It shares camIndex with ChangeCam.
    /// </summary>
    void MotionCam()
    {
        if (camIndex > 3)
        {
            camIndex = 0;
            foreach (GameObject o in CamObjects)
            {

                o.SetActive(false);
            }
            CamObjects[camIndex].SetActive(true);
        }
        else
        {
            foreach (GameObject o in CamObjects)
            {

                o.SetActive(false);
            }

            CamObjects[camIndex].SetActive(true);
        }
        camIndex++;
    }

    /// <summary>
    /// Each light flips its own state, so lights that differ keep differing.
    /// </summary>
    public void LightsChange()
    {
        foreach (GameObject o in Lights)
        {
            o.SetActive(!o.activeSelf);
        }
    }


    public bool OpenChoose;
}
