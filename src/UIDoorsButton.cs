/*
 * Shows or hides the doors button through its tweener and swaps the open and close icons to match
 * the doors' state.
 */
using UnityEngine;

public class UIDoorsButton : MonoBehaviour
{
    private UIWidget widget;
    private UITweener tween;
    public GameObject open;
    public GameObject close;
    public static bool lockedDoors = false;
    public static bool enableDoors = false;
    void Start()
    {
        widget = GetComponent<UIWidget>();
        tween = GetComponent<UITweener>();
        lockedDoors = false;
    }

    void Update()
    {
        if (Train.player.currentStation && GameController.Instance.IsTrainStopped)
        {

            // Reverse play happens only when the train is stopped at a station with doors unlocked
            // and enabled; every other case plays forward.
            if (lockedDoors == false)
            {
                if (enableDoors)
                    tween.PlayReverse();
            }
            else
            {
                tween.PlayForward();
            }
        }
        else
        {
            tween.PlayForward();
        }
        if (open && close)
        {
            // The local open shadows the field, so this.open names the icon object.
            bool open = DoorsController.Instance.isOpenDoors();
            this.open.SetActive(!open);
            this.close.SetActive(open);
        }
    }
}
