/*
 * Drives the end-of-trip results panel and the in-game level progress. When finishGame is set,
 * Update ends the game and StartCounters stores the trip totals, adds them to Stats and pauses the
 * game. Update then walks state from passangers to tickets to none, counting one unit at a time
 * and moving goldCountValue with each unit. AnimateProgress moves curLevel up or down against the
 * UtilSkill.Instance.lvlCur targets and sets the progress fill. ContinueWork resumes play and
 * schedules the counters to reset.
 */
using UnityEngine;
using System.Collections;

public class UICoinCounter : MonoBehaviour
{
    /// <summary>
    /// Set in Start and used by the coin label colorer to reach this panel.
    /// </summary>
    public static UICoinCounter Instance;
    public enum transferState { tickets, passangers, none }
    public transferState state;
    public bool finishGame = false;
    public GameObject ResumeButton;
    public UITexture MenuBtn;
    public GameObject menuText;


    public UILabel TripsCount;
    public UILabel Silver;
    public UITexture progressPlayer;
    public UILabel passangersCount;
    public UILabel ticketsCount;
    public UILabel goldCount;
    public UILabel targetNext;
    public UILabel LevelMain;
    public TweenAlpha lvlUpTween;
    public GameObject Koef;

    private int passangersCountValue;
    private int ticketsCountValue;
    [HideInInspector]
    public int goldCountValue;
    public float speed;
    public float minSpeed;
    private float currSpeed;
    private UIWidget widget;
    [HideInInspector] public bool GameOver = false;
    public LocalizedUILabel winLabel;
    public LocalizedUILabel gameOver;
    private float duration = 1.0f;
    private float startTime;
    private float lastTimeMeasured;
    public AudioSource Win;
    private int curLevel;
    private float res;
    private int passRes;
    private int ticketsRes;
    private bool endStat;

    private void Start()
    {
        Instance = this;
        curLevel = PlayerPrefs.GetInt("lvlP", 0);
        // lvlCur is read at curLevel, so the saved level is capped at 59, the highest index this
        // code uses.
        if (curLevel > 59)
            curLevel = 59;
        LevelMain.text = "" + (curLevel + 1);
        if (curLevel < 59)
            targetNext.text = "" + UtilSkill.Instance.lvlCur[curLevel];
        else
            targetNext.text = "" + UtilSkill.Instance.lvlCur[59];
        widget = GetComponent<UIWidget>();
        widget.alpha = 0f;
        currSpeed = speed;
        res = 0f;
        //check lvlUpPers
        UtilSkill.Instance.lvlUpGame = true;
        UtilSkill.Instance.ChangeImagePers(curLevel);

        GameOver = false;
    }
    public void AnimateProgress(bool increment)
    {
        if (curLevel > 59)
            curLevel = 59;
        if (increment == true)
        {
            // Levels up only once gold reaches the current target and the level is below 59; one
            // call raises the level by at most one step, even if gold passes several targets.
            if (goldCountValue >= UtilSkill.Instance.lvlCur[curLevel] && curLevel < 59)
            {
                curLevel = curLevel + 1;
                //check lvlUpPers
                UtilSkill.Instance.lvlUpGame = true;
                UtilSkill.Instance.ChangeImagePers(curLevel);
                if (curLevel < 59)
                    targetNext.text = "" + UtilSkill.Instance.lvlCur[curLevel];
                else
                    targetNext.text = "" + UtilSkill.Instance.lvlCur[59];
                LevelMain.text = "" + (curLevel + 1);
                lvlUpTween.ResetToBeginning();
                lvlUpTween.PlayForward();
            }
            AnimationKoef(Color.green, "+8");
        }
        else
        {
            // Drops a level only when gold is positive, below the current target and no more than
            // the previous target. For example, with targets 100 and 200 at index 1, gold 90 drops
            // to index 0, while gold 150 keeps index 1.
            if (goldCountValue < UtilSkill.Instance.lvlCur[curLevel] && goldCountValue > 0 && curLevel > 0)
            {
                if (goldCountValue <= UtilSkill.Instance.lvlCur[curLevel - 1])
                {
                    curLevel--;
                }
                targetNext.text = "" + UtilSkill.Instance.lvlCur[curLevel];
                LevelMain.text = "" + (curLevel + 1);
                AnimationKoef(Color.red, "-5");
            }
        }
        if (curLevel > 59)
            curLevel = 59;
        // Fill is the fraction of the level target reached, e.g. 150/200 gives 0.75.
        res = (float)goldCountValue / UtilSkill.Instance.lvlCur[curLevel];
    }

    private void AnimationKoef(Color curColor, string message)
    {
        Koef.GetComponent<UILabel>().text = message;
        Koef.GetComponent<UILabel>().color = curColor;
        Koef.GetComponent<TweenAlpha>().ResetToBeginning();
        Koef.GetComponent<TweenAlpha>().PlayForward();
    }

    void Update()
    {
        // The flag is cleared at once so the finish sequence runs a single time per request.
        if (finishGame)
        {
            finishGame = false;
            GameController.Instance.FinishGame();
            GameController.Instance.FinishStatus = true;
            MenuBtn.enabled = false;
            menuText.SetActive(false);
            if (GameOver == false)
            {
                winLabel.enabled = true;
                gameOver.enabled = false;
            }
            else
            {
                winLabel.enabled = false;
                gameOver.enabled = true;
                ResumeButton.SetActive(false);
            }
            StartCounters();
        }

        // Counting uses unscaled and real time because StartCounters sets Time.timeScale to 0; the
        // fill eases toward res by a share of the gap each frame.
        if (state == transferState.passangers)
        {
            progressPlayer.fillAmount = Mathf.Lerp(progressPlayer.fillAmount, res, 5 * Time.unscaledDeltaTime);
            if (passangersCountValue <= 0)
            {
                passangersCountValue = 0;
                state = transferState.tickets;
                startTime = Time.realtimeSinceStartup;
                currSpeed = speed;
            }
            else
                passangersCountValue = DecreaseValue(passangersCountValue, true);

            passangersCount.text = passRes.ToString();
        }
        if (state == transferState.tickets)
        {
            progressPlayer.fillAmount = Mathf.Lerp(progressPlayer.fillAmount, res, 5 * Time.unscaledDeltaTime);
            if (ticketsCountValue <= 0)
            {
                ticketsCountValue = 0;
                state = transferState.none;
                startTime = Time.realtimeSinceStartup;
                currSpeed = speed;
            }
            else
                ticketsCountValue = DecreaseValue(ticketsCountValue, false);
            ticketsCount.text = "" + ticketsRes;
        }
        // While counting, the gold label follows goldCountValue each frame.
        if (state != transferState.none)
        {
            goldCount.text = goldCountValue.ToString();
        }
        else
        {
            // Level-up window opens once per finish; StartCounters clears endStat for the next one.
            if (GameController.Instance.FinishStatus && endStat == false)
            {
                WinLoosePers.Instance.OpenLvlUp();
                endStat = true;
            }
        }
    }

    /// <summary>
    /// Counts down one unit only when more than currSpeed real seconds have passed since the last
    /// tick; otherwise it returns the value unchanged. Each tick bumps the passenger or ticket
    /// display and adds one passenger's experience or takes one ticket's score from goldCountValue,
    /// never below 0. It also shortens the interval toward minSpeed: for example, currSpeed 0.2
    /// with a delta of 0.1 becomes 0.18.
    /// </summary>
    int DecreaseValue(int value, bool sum)
    {
        float now = Time.realtimeSinceStartup;
        float delta = now - lastTimeMeasured;
        // This local res is the remaining count, not the progress fill field.
        int res = value;
        if (delta > currSpeed)
        {
            lastTimeMeasured = Time.realtimeSinceStartup;
            if (sum == true)
                passRes = passRes + 1;
            else
                ticketsRes = ticketsRes + 1;
            currSpeed = Mathf.Lerp(currSpeed, 0f, global::RealTime.deltaTime);
            if (currSpeed < minSpeed)
                currSpeed = minSpeed;

            res--;
            goldCountValue += sum ? Stats.GetBalanceExp() : -Stats.TicketScore;
            if (goldCountValue < 0)
                goldCountValue = 0;
        }
        return res;
    }
    public void SetData(int passangers, int silver)
    {
        passangersCountValue += passangers;
        goldCountValue = silver;
    }
    void StartCounters()
    {
        if (Stats.Exp < 0)
            Stats.Exp = 0;
        endStat = false;
        EndGameNextButton.Instance.OnPause();
        EndGameNextButton.Instance.UpdateInfo();
        Timer.Instance.CheckTimeFinal();
        startTime = Time.realtimeSinceStartup;
        // goldCountValue starts from the experience before this trip, so the counting in Update
        // climbs from the old total toward the new one.
        goldCountValue = Stats.Exp;
        goldCount.text = "" + Stats.Exp;
        passangersCountValue = GameController.Instance.passangersTransfered;
        ticketsCountValue = GameController.Instance.tickets;
        // Lifetime passenger, ticket and trip totals are kept in PlayerPrefs and grow by this
        // trip's values.
        PlayerPrefs.SetInt("passengers", PlayerPrefs.GetInt("passengers", 0) + passangersCountValue);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("tickets", PlayerPrefs.GetInt("tickets", 0) + GameController.Instance.tickets);
        PlayerPrefs.Save();

        PlayerPrefs.SetInt("trips", PlayerPrefs.GetInt("trips", 0) + 1);
        PlayerPrefs.Save();
        Silver.text = "0";
        TripsCount.text = "0";

        goldCount.text = "" + Stats.Exp;
        goldCountValue = Stats.Exp;
        widget.alpha = 1f;

        // Each passenger adds the balance value and each ticket takes TicketScore away. For
        // example, 10 passengers at 3 and 2 tickets at 4 add 30 - 8 = 22; a negative total is
        // clamped to 0 below.
        Stats.Exp += (passangersCountValue * Stats.GetBalanceExp() - (ticketsCountValue * Stats.TicketScore));
        Stats.Silver += (passangersCountValue * Stats.GetBalanceSilver() - (ticketsCountValue * Stats.TicketScore));

        if (Stats.Silver < 0)
            Stats.Silver = 0;
        if (Stats.Exp < 0)
            Stats.Exp = 0;
        res = (float)goldCountValue / UtilSkill.Instance.lvlCur[curLevel];
        StartCoroutine("Lerp");
        UtilSkill.Instance.Game = true;
        UtilSkill.Instance.QuickRes(curLevel);

        state = transferState.passangers;
        // Pausing with timeScale 0 freezes gameplay, while the counters and Lerp keep running on
        // unscaled time.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Counts the silver and trip labels up from 0 to their targets over duration seconds of
    /// unscaled time, then writes the exact targets because the loop ends before the fraction
    /// reaches 1.
    /// </summary>
    IEnumerator Lerp()
    {
        float timeStartedLerping = Time.unscaledTime;
        float end = timeStartedLerping + duration;
        if (Stats.Silver < 0)
            Stats.Silver = 0;
        float targetSilver = Stats.Silver;
        float targetTrips = GameController.Instance.tripsNow;
        while (Time.unscaledTime < end)
        {
            float percentageComplete = (end - Time.unscaledTime) / duration;
            percentageComplete = 1.0f - percentageComplete;
            Silver.text = "" + (int)Mathf.Lerp(0, targetSilver, percentageComplete);
            TripsCount.text = "" + (int)Mathf.Lerp(0, targetTrips, percentageComplete);
            yield return null;
        }
        Silver.text = "" + (int)targetSilver;
        TripsCount.text = "" + (int)targetTrips;
    }

    /// <summary>
    /// Undoes the pause and panel set up by StartCounters. The counters reset 10 seconds after
    /// resuming, since Invoke runs on scaled time, which flows again now.
    /// </summary>
    public void  ContinueWork()
    {
        GameController.Instance.FinishStatus = false;
        Time.timeScale = 1f;
        widget.alpha = 0f;
        MenuBtn.enabled = true;
        menuText.SetActive(true); 
        Invoke("ResetNumbers", 10);
        Invoke("resetWin", 1f);
    }
    void resetWin()
    {
        NGameMenu.Instance.winNow = false;
    }
    void ResetNumbers()
    {
		passangersCount.text = "0";
		passangersCountValue = 0;
		GameController.Instance.passangersTransfered = 0;
		passRes = 0;
		ticketsRes = 0;
    }
}
