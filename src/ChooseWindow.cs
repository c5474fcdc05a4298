/*
 * Window component that listens to TrainUserControls.openWindow while enabled and, from its public
 * buttons, either flags the game as finished or reactivates the bars. A static Instance points to
 * the live copy once Start has run. DoneWork and ContinueWork act only while anim is false, and
 * Off clears that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseWindow : MonoBehaviour
{
    public static ChooseWindow Instance;

    [Header("Интерфейс:")]
    [Header("Основные данные:")]
    public Color32[] colors;

    [Header("Персонажи:")]
    public UnityEngine.UI.Image[] Avatar;
    public UnityEngine.UI.Image[] Zvanie;

    private bool anim;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps a disabled window from reacting.
        // Removal works with a fresh delegate because delegates compare equal by target and
        // method. ChooseWindow here names the delegate nested in TrainUserControls, not this
        // class.
        TrainUserControls.openWindow += new TrainUserControls.ChooseWindow(OpenAnimation);
    }
    void OnDisable()
    {
        TrainUserControls.openWindow -= new TrainUserControls.ChooseWindow(OpenAnimation);
    }

    private int SilverTemp;
    [HideInInspector]
    public int numPassangers;
    [HideInInspector]
    public int numTickets;

    void Start()
    {

        Instance = this;
        SilverTemp = Stats.Silver;
    }

    void Update()
    {
        


    }
    void OpenAnimation()
    {
        CDebug.Log("numP=" + numPassangers, null);

        ChangeBars(false);
    }

    private float duration=1f;

    private bool change=true;


    public void DoneWork()
    {
        if (!anim)
        {
            UICoinCounter.Instance.finishGame = true;
        }
    }

    public void ContinueWork()
    {
        if (!anim)
        {
            DoorsActivate();
        }
        // change is set true whether or not the doors step ran.
        change = true;
    }

    public void Off()
    {
        anim = false;
    }

    public void DoorsActivate()
    {
        ChangeBars(true);
    }

    void ChangeBars(bool status)
    {
    }

    void Passangers()
    {
    }

    void EnableNum()
    {
    }

    void AnimatePass()
    {
    }

    void Tickets()
    {
    }

    void AnimateTickets()
    {
        numTickets = 0;
    }

    int ActivatePers()
    {
        

        int Zv = 0;

        if (lvlPlayer >= 60)
        {
            Zv = 3;
        }
        if (lvlPlayer >= 40)
        {
            Zv = 2;
        }
        if (lvlPlayer >= 15)
        {
            Zv = 1;
        }
        if (lvlPlayer < 15)
        {
            Zv = 0;
        }

        return Zv;

    }

    int lvlPlayer;
}
