/*
 * Scene controller for a train run. It keeps the list of trains that may move, sums passenger
 * counts over the TrainPassangersHolder objects found in the scene, and drives the stop sequence.
 * StopTrain hides the handle and starts a coroutine that eases the player's throttle to zero, then
 * freezes every listed train. StopTrain2 shows the handle and lets trains move again unless the
 * level has ended. The holder list is filled by UpdateHolders and read by the passenger sums and
 * the release helpers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public GameObject[] Helpers;

    public bool speedHelp = true;
    public bool activateHelp = true;
    public GameObject[] itemsSpeed;

    /// <summary>
    /// Set by FinishGame and cleared by ResumeGame; while it is true, Update does not mark the game
    /// over.
    /// </summary>
    public bool FinishStatus;

    public UIWidget ControlsWidget;

    public void SetHelpSpeed()
    {
        speedHelp = activateHelp;
    }

    /// <summary>
    /// Each event starts with an empty handler, so raising it with no subscribers does not throw.
    /// </summary>
    public static event ChooseWindow openWindow = delegate { };

    public static event ReverseTrain reverseEvent = delegate { };

    public static event TestDamage damageEvent = delegate { };

    public List<Train> trains = new List<Train>();

    public UITexture SpeedHelp;

    public GameObject Handle;

    public bool endLevel;


	private static GameController _instance;
	/// <summary>
	/// Returns the cached instance, or else the first GameController in the scene, or else adds one
	/// to a new empty object named _GameController.
	/// </summary>
	public static GameController Instance {
		get {
			if (_instance)
				return _instance;
			
			var instances = FindObjectOfType<GameController>();
			if (instances)
				_instance = instances;
			else {
				_instance = Utils.CreateEmpty(null).gameObject.AddComponent<GameController> ();
				_instance.name = "_GameController";
			}

			return _instance;
		}
	}
	
	public GameObject[] UI;

	public UILabel passangersCountLabel;
	public UILabel moneyLabel;
	public UILabel moneyTweensLabel;
	private UITweener[] moneyTweens;

	public int tickets = 0;
	public int maxTickets;

    public int currentpassangersTransferedToWin
    {
        get
        {
            // A spawner index of -1 marks the tutorial, which has its own target; otherwise the
            // target is read by the current prefab index.
            if (TrainSpawnManager.currentSpawner == -1)
            {
                return tutorialPassangersTransferedToWin;
            }
            else
            {
                return passangersTransferedToWin[TrainSpawnManager.currentPrefab];
            }
        }
    }

    public bool ReadyFinish;
	
	public int tutorialPassangersTransferedToWin = 0;
	public int[] passangersTransferedToWin;

	public int tripsNow;

	public int passangersInTrain = 0;
	public int passangersTransfered = 0;
	public int passangersCountTotal 
	{
		get
		{
            // holders is filled only by UpdateHolders, or by GetNearestTarget when it is still
            // null, so one of those must run before this sum is read.
            int sum = 0;

            foreach(var i in holders)
            {
                sum += i.count;
            }
                
            return sum;
		}
	}
    public int passangersMaxCount
    {
        get
        {
            int sum = 0;
            
            foreach (var i in holders)
            {
                sum += i.capacity;
            }
            
            return sum;
        }
    }

	public int passangersToExitCount
	{
		get
		{
			int sum = 0;
			foreach(var i in holders)
			{
				sum += i.passangersForRelease.Count;
			}
			return sum;
		}
	}
	public int vagonCount;
	/// <summary>
	/// Speed below 0.01 counts as stopped, and having no player train also counts as stopped.
	/// </summary>
	public bool IsTrainStopped
	{
		get
		{
			if (Train.player)
			{
				return Train.player.trainController.speed < 0.01f;
			}
			return true;
		}
	}

	[HideInInspector] public bool moveTrain	= true;

	List<TrainPassangersHolder> holders;
    /// <summary>
    /// Asks each holder for its target nearest to pos, sorts those targets by distance to pos, and
    /// returns the first. This needs at least one holder.
    /// </summary>
    public Transform GetNearestTarget(Vector3 pos)
    {
        if (holders == null)
        {
            UpdateHolders();
        }

        List<Transform> close = new List<Transform>();

        foreach (var h in holders)
        {
            close.Add(h.GetTarget(pos));
        }
            
        Utils.TransformDistanceCompararer comp = new Utils.TransformDistanceCompararer(pos);
        close.Sort(comp);
        return close[0];
    }

	private float lastMoney;

    void Awake()
    {
        endLevel = false;
    }
	
	// Update is called once per frame
	void Update () {
		if (passangersCountLabel)
        {
            passangersCountLabel.text = "" + passangersInTrain;
        }

        // The game is marked over only in the CityWin menu state and only while no finish is in
        // progress.
        if (tickets >= maxTickets && NGameMenu.Instance.State == NGameMenu.NGameMenuState.CityWin && !Instance.FinishStatus)
        {
            UICoinCounter.Instance.GameOver = true;
            UICoinCounter.Instance.finishGame = true;
        }
	}

	public void UpdateHolders()
	{
		holders = new List<TrainPassangersHolder>(FindObjectsOfType<TrainPassangersHolder>());
	}
    public void StopTrain()
    {
        Handle.SetActive(false);
        SoundPlayer.Instance.Play("metroarrive", 0.4f);
        StartCoroutine("Lerp");
    }

    /// <summary>
    /// Counts a trip, updates the speed stats for the current prefab, and raises damageEvent.
    /// </summary>
    public void StopTrainChoose()
    {
        tripsNow++;
        CDebug.Log("Износ", null);
        Stats.SetSpeedTrain(TrainSpawnManager.currentPrefab);
        Stats.SetSpeedTrainFill(TrainSpawnManager.currentPrefab);

        damageEvent();

    }

    public void StopTrain2()
    {
        CDebug.Log("StopTrain2", null);
        Handle.SetActive(true);
        foreach (var train in trains)
        {
            train.canMove = false;
        }
        moveTrain = false;

        // Throttle input is zeroed before the trains are allowed to move again.
        Train.player.trainUserController.vertical = 0;

        // Once the level has ended, the trains stay frozen.
        if (!endLevel)
        {
            StartTrain();
            
        }
    }
    /// <summary>
    /// Works like StopTrain but sets the choose-window flag and eases the throttle with Lerp2,
    /// which leaves the trains able to move.
    /// </summary>
    public void StopCircle()
    {
        Handle.SetActive(false);
        Train.player.trainUserController.OpenChoose = true;
        SoundPlayer.Instance.Play("metroarrive", 0.4f);
        StartCoroutine("Lerp2");
    }

    /// <summary>
    /// Collects every TrainSpawner in the scene, sorts them by distance to pos, and returns the
    /// closest.
    /// </summary>
    private TrainSpawner GetSpawner(Vector3 pos)
    {
        Utils.TransformDistanceCompararer comp = new Utils.TransformDistanceCompararer(pos);
        List<TrainSpawner> spawners = new List<TrainSpawner>(FindObjectsOfType<TrainSpawner>());
        List<Transform> close = new List<Transform>();
        foreach (var s in spawners)
        {
            close.Add(s.transform);
        }
        close.Sort(comp);
        return close[0].GetComponent<TrainSpawner>();
    }
    public void StartTrain()
    {
        foreach (var train in trains)
        {
            train.canMove = true;
        }
    }
	public void GoToDepo()
	{
        SceneManager.LoadScene("menu");
	}
	/// <summary>
	/// Both release helpers iterate holders, so UpdateHolders must have run first.
	/// </summary>
	public void MarkAllHoldersToRelease()
	{
		foreach(var i in holders)
		{
			i.MarkPassangersForRelease();
		}
	}

	
	public bool HasAnyHoldersToRelease()
	{
		foreach(var i in holders)
		{
			if(i.passangersForRelease.Count > 0)
				return true;
		}
		return false;
	}

    public delegate void ChooseWindow();
    public delegate void ReverseTrain();
    public delegate void TestDamage();


    float duration = 0.5f;
    /// <summary>
    /// Over duration, t rises from 0 to 1; 0.25 s in, t is 0.5 and the throttle is half its start
    /// value. After that, t goes past 1, but Mathf.Lerp clamps it, so the throttle stays at 0 while
    /// the loop waits for speed to drop to 0.1. Only then are the trains frozen.
    /// </summary>
    IEnumerator Lerp()
    {
        foreach(var item in Helpers)
        {
            item.SetActive(false);
        }
        
        float end = Time.time + duration;
        float startNum = Train.player.trainUserController.vertical;
        while (Time.time < end || Train.player.trainController.speed > 0.1f)
        {
            var t = (end - Time.time) / duration;
            t = 1 - t;
            Train.player.trainUserController.vertical = Mathf.Lerp(startNum, 0, t);
            yield return null;
        }
            foreach (var train in trains)
            {
                train.canMove = false;
            }
            moveTrain = false;
    }

    /// <summary>
    /// Same easing as Lerp, but it does not hide the helpers or freeze the trains afterwards.
    /// </summary>
    IEnumerator Lerp2()
    {

        
        float end = Time.time + duration;
        float startNum = Train.player.trainUserController.vertical;
        while (Time.time < end || Train.player.trainController.speed > 0.1f)
        {
            var t = (end - Time.time) / duration;
            t = 1 - t;
            Train.player.trainUserController.vertical = Mathf.Lerp(startNum, 0, t);
            yield return null;
        }
    }

    public void SetHelpers()
    {
        foreach (var item in Helpers)
        {
            item.SetActive(true);
        }
    }

    public void MenuStaticLoader()
    {
    }

    public void RestartStaticLoader()
    {
    }

	public void EnableSpeed()
	{
		Handle.SetActive(true);
		moveTrain = true;
	}

	public void onUI()
	{
		foreach (var item in UI)
		{
			item.SetActive(true);
		}
	}
	public void offUI()
	{
		foreach(var item in UI)
		{
			item.SetActive(false);
		}
	}

	public void FinishGame()
	{
        FinishStatus = true;
        // The controls are hidden through alpha instead of being deactivated, so ResumeGame can
        // bring them back by setting alpha to 1.
        ControlsWidget.alpha = 0f;
        CDebug.Log("отключили альфу", null);
	}

    public void ResumeGame()
    {
        NGameMenu.Instance.winNow = true;
        EndGameNextButton.Instance.OnResume();
        UICoinCounter.Instance.ContinueWork();
        FinishStatus = false;
        ControlsWidget.alpha = 1f;
        Reset();
    }

    /// <summary>
    /// Turning each speed item off and back on makes Unity run its OnDisable and OnEnable again
    /// when it is active in the hierarchy.
    /// </summary>
    void Reset()
    {
        foreach(var item in itemsSpeed)
        {
            item.SetActive(false);
        }
        foreach (var item in itemsSpeed)
        {
            item.SetActive(true);
        }
    }

    public void AddTrains(Train inputT)
    {
        trains.Add(inputT);
    }
       
}
