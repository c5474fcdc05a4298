/*
 * Drives the game scene through the shared Play helpers and checks driving, fines, doors,
 * boarding, cab cameras, the end-of-run tally, resuming, the intro, sound and editor cheats. Most
 * tests start a game, move the throttle slider or send messages to named objects, and advance
 * simulated time with Wait or Engine.Frame. They then read labels, widget alphas, PlayerPrefs and
 * static singletons. The static properties only shorten the way to those singletons, and statics
 * that tests switch on are put back in Dispose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
	static GameController GC { get { return GameController.Instance; } }
	static TrainUserControls Cab { get { return Train.player.trainUserController; } }
	static UICoinCounter Tally { get { return UICoinCounter.Instance; } }
	static float Speed { get { return Train.player.trainController.speed; } }

	/// <summary>
	/// Restores statics that outlive the test object: the editor-keys test turns on autobot and
	/// ends the tutorial, and the cab test enables the other cameras.
	/// </summary>
	public override void Dispose()
	{
		UISpeedLeveler.autobotMode = false;
		Tutorial.isFirstTime = true;
		TrainUserControls.enableOtherCams = false;
		base.Dispose();
	}

	static bool Active(string name)
	{
		return GameObject.Find(name);
	}

	static float Alpha(string name)
	{
		return Find(name).GetComponent<UIWidget>().alpha;
	}

	static void Key(KeyCode key)
	{
		Input.Press(key);
		Engine.Frame(Scenes.Step);
	}

	// Frame by frame: whether an announcement plays at any time within the seconds.
	static bool AnnouncesWithin(float seconds)
	{
		// OR-ing every frame catches an announcement that starts and stops inside the window,
		// which one check at the end would miss.
		bool played = false;
		for (float t = 0; t < seconds; t += Scenes.Step)
		{
			Engine.Frame(Scenes.Step);
			played |= Informator.Instance.ItemAudio.isPlaying;
		}
		return played;
	}

	// Serves two stations and presses the doors at the third, where the passenger target is met.
	static void FinishRun()
	{
		StartGame();
		ServeAndDrive();
		ServeAndDrive();
		Doors();
		Wait(20f);
	}

	[Fact]
	public void ThrottleDrivesTheSpeedometerInKphOrInMphWithItsLimits()
	{
		StartGame();
		Slide("ThrottleSlider", 0.4f);
		Wait(5f);
		Assert.Equal("36", Label("Speedometer"));
		Assert.Equal("kph", Label("SpeedUnit"));
		Assert.Equal("50", Label("SpeedLimit"));
		// 36 kph is about 22.4 mph, which the second game shows as 22; the pref is set before that
		// StartGame so the new game starts in miles.
		PlayerPrefs.SetInt("systemSpeed", 1);
		StartGame();
		Slide("ThrottleSlider", 0.4f);
		Wait(5f);
		Assert.Equal("22", Label("Speedometer"));
		Assert.Equal("mph", Label("SpeedUnit"));
		Assert.Equal("30", Label("SpeedLimit"));
		Wait(15f);
		Assert.Equal("80", Label("SpeedLimit"));
	}

	[Fact]
	public void EachOverspeedFinesOnceAndLeavingUnservedFinesOnce()
	{
		StartGame();
		Slide("ThrottleSlider", 1f);
		Wait(4f);
		// Full throttle passes the limit within 4 s and fines once; one more second at full
		// throttle proves the same overspeed is not fined again.
		Assert.Equal(1, GC.tickets);
		Wait(1f);
		Assert.Equal(1, GC.tickets);
		Slide("ThrottleSlider", 0.2f);
		Wait(3f);
		Assert.False(TrainSpeedControlManager.Instance.isOverSpeeding);
		Slide("ThrottleSlider", 1f);
		Wait(2f);
		Assert.Equal(2, GC.tickets);
		Assert.Equal("Station1", Train.player.currentStation.name);
		// Still at Station1 with 2 tickets; pulling away without serving it clears currentStation
		// and adds one more: 2 overspeeds + 1 unserved = 3 of the maximum 5.
		Wait(3f);
		Assert.Null(Train.player.currentStation);
		Assert.Equal("3/5", Label("Tickets"));
	}

	[Fact]
	public void TriggerStopsTheTrainAtTheStationAnnouncesAndUnlocksDoorsThatRefuseBetweenStations()
	{
		StartGame();
		Doors();
		Wait(15f);
		Doors();
		Slide("ThrottleSlider", 0.5f);
		Wait(20f);
		Assert.Equal(0f, Alpha("DoorsButton"));
		Doors();
		Send("Train(Clone)", "SwitchCamera");
		Wait(1f);
		Assert.False(DoorsController.Instance.isOpenDoors());
		Assert.True(Cab.camInside.gameObject.activeSelf);
		Wait(25f);
		// The trigger has stopped the train at Station2 with speed exactly 0 and moved the
		// informator to station 2, and the doors button is visible again.
		Assert.Equal("Station2", Train.player.currentStation.name);
		Assert.Equal(0f, Speed);
		Assert.Equal(2, Informator.Instance.curStation);
		Assert.Equal(1f, Alpha("DoorsButton"));
	}

	[Fact]
	public void DoorsShowThePlatformLetRidersOffAndNewOnesOnThenCloseAndDepart()
	{
		StartGame();
		ServeAndDrive();
		var riders = new List<PassangerController>(Train.player.GetComponentsInChildren<PassangerController>());
		Assert.Equal(3, riders.Count);
		Camera platform = Train.player.currentStation.stationCamera;
		Doors();
		// Opening switches to the platform camera at once; a second later both sides are open and
		// the in-train count is already 0.
		Assert.True(platform.gameObject.activeSelf);
		Assert.False(Cab.camInside.gameObject.activeSelf);
		Wait(1f);
		Assert.True(DoorsController.Instance.isLeftDoorsOpen() && DoorsController.Instance.isRightDoorsOpen());
		Assert.Equal(0, GC.passangersInTrain);
		Wait(14f);
		// Destroyed riders compare equal to null through Unity's overloaded ==, so all three have
		// left; the label then reads 5, the riders who boarded here.
		Assert.All(riders, p => Assert.True(p == null));
		Assert.Equal("5", Label("Passangers"));
		Doors();
		Assert.True(Cab.camInside.gameObject.activeSelf);
		Assert.False(platform.gameObject.activeSelf);
		Slide("ThrottleSlider", 0.5f);
		Wait(2f);
		Assert.False(DoorsController.Instance.isOpenDoors());
		Assert.True(Speed > 0f);
	}

	[Fact]
	public void RidersStillLeavingWhenTheTrainDepartsWalkToWhereTheDoorWasAndGo()
	{
		StartGame();
		ServeAndDrive();
		var riders = new List<PassangerController>(Train.player.GetComponentsInChildren<PassangerController>());
		Doors();
		// The doors close after only 1.5 s, while the three riders are still leaving; they must
		// still be gone 30 s after the train departs.
		Wait(1.5f);
		Doors();
		Slide("ThrottleSlider", 0.5f);
		Wait(30f);
		Assert.All(riders, p => Assert.True(p == null));
	}

	[Fact]
	public void RidersAreReleasedOnlyAwayFromTheirStationAndBoardOnlyOnce()
	{
		StartGame();
		Doors();
		Wait(15f);
		TrainPassangersHolder holder = Train.player.GetComponentsInChildren<TrainPassangersHolder>()[0];
		Assert.NotEqual(0, holder.count);
		holder.MarkPassangersForRelease();
		Assert.Empty(holder.passangersForRelease);
		// With the train pointed at Station2 every rider becomes eligible, and Assert.Equal on the
		// lists also checks that they are marked in boarding order.
		Train.player.currentStation = Find("Station2").GetComponent<Station>();
		holder.MarkPassangersForRelease();
		Assert.Equal(holder.passangers, holder.passangersForRelease);
		// Boarding a rider who is already in the holder throws.
		Assert.Throws<UnityException>(() => holder.OnPassangerComes(holder.passangers[0]));
	}

	[Fact]
	public void CabCamerasCycleBackToTheMainOneShakeHigherAboveHalfThrottleAndLightsToggleEach()
	{
		StartGame();
		TrainUserControls.enableOtherCams = true;
		// Main camera off first; one ChangeCam then turns on CamObjects[1], and six more bring the
		// main camera back with every extra camera off.
		Cab.MainCam.SetActive(false);
		Send("Train(Clone)", "ChangeCam");
		Assert.True(Cab.CamObjects[1].activeSelf);
		for (int i = 0; i < 6; i++) Send("Train(Clone)", "ChangeCam");
		Assert.True(Cab.MainCam.activeSelf);
		Assert.All(Cab.CamObjects, c => Assert.False(c.activeSelf));
		Slide("ThrottleSlider", 0.8f);
		Wait(2f);
		Assert.All(Cab.actionCamPos, p => Assert.Equal(1.07f, p.to.y, 3));
		Slide("ThrottleSlider", 0.3f);
		Assert.All(Cab.actionCamPos, p => Assert.Equal(1.02f, p.to.y, 3));
		// Making the two lights differ first shows that LightsChange flips each one rather than
		// setting both the same way.
		Cab.Lights[1].SetActive(false);
		Send("Train(Clone)", "LightsChange");
		Assert.False(Cab.Lights[0].activeSelf);
		Assert.True(Cab.Lights[1].activeSelf);
	}

	[Fact]
	public void FinishTalliesPassengersIntoExpAndLevelsUpWithAFractionalBar()
	{
		// The run earns the 40 that eight passengers gave in DrivingTests, so 70 + 40 = 110 exp,
		// which the Gold label also shows; that is shown level 2, stored in lvlP as 1, with 400 as
		// the next target.
		Stats.Exp = 70;
		FinishRun();
		Assert.Equal("110", Label("Gold"));
		Assert.Equal(110, Stats.Exp);
		Assert.Equal("2", Label("Level"));
		Assert.Equal("400", Label("TargetNext"));
		Assert.Equal(1, PlayerPrefs.GetInt("lvlP"));
		Assert.InRange(Tally.progressPlayer.fillAmount, 0.2f, 0.5f);
	}

	[Fact]
	public void FallingGoldDropsALevelOnlyUnderThePreviousTargetAndLevelsStopAt60()
	{
		// lvlP holds one less than the shown level, so 1 appears as 2.
		PlayerPrefs.SetInt("lvlP", 1);
		StartGame();
		Assert.Equal("2", Label("Level"));
		// 150 gold keeps level 2 and 50 drops it to 1, so the level falls only once gold is under
		// the previous level's target, which lies between them.
		Tally.goldCountValue = 150;
		Tally.AnimateProgress(false);
		Assert.Equal("2", Label("Level"));
		Tally.goldCountValue = 50;
		Tally.AnimateProgress(false);
		Assert.Equal("1", Label("Level"));
		PlayerPrefs.SetInt("lvlP", 70);
		StartGame();
		Assert.Equal("60", Label("Level"));
		Tally.goldCountValue = int.MaxValue;
		Tally.AnimateProgress(true);
		Assert.Equal("60", Label("Level"));
	}

	[Fact]
	public void TicketsBeyondPassengersLeaveExpAndSilverAtZero()
	{
		Stats.Exp = 4;
		Stats.Silver = 1;
		StartGame();
		// One passenger against four tickets, with the finish flag set by hand: the penalty
		// exceeds the earnings, and exp, silver and the gold label stop at 0 instead of going
		// negative.
		GC.passangersTransfered = 1;
		GC.tickets = 4;
		Tally.finishGame = true;
		Wait(5f);
		Assert.Equal(0, Stats.Exp);
		Assert.Equal(0, Stats.Silver);
		Assert.Equal("0", Label("Gold"));
	}

	[Fact]
	public void ContinuingAWinDrivesOnInTheDefaultStateAndResumingAtTheTicketMaximumLosesTheRun()
	{
		FinishRun();
		// Resuming a win hides the tally with time running, and the menu stays in CityWin for
		// about a second before going back to Default.
		Send("GameController", "ResumeGame");
		Assert.Equal(0f, Alpha("Tally"));
		Assert.True(Find("WinCharacter").transform.GetComponentInParent<UICoinCounter>());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(NGameMenu.NGameMenuState.CityWin, NGameMenu.Instance.State);
		Wait(1f);
		Assert.Equal(NGameMenu.NGameMenuState.Default, NGameMenu.Instance.State);
		Doors();
		Slide("ThrottleSlider", 0.5f);
		Wait(2f);
		Assert.True(Speed > 0f);
		Assert.Equal(Speed / Train.player.trainController.maxSpeed, Find("SpeedBar").GetComponent<Slider>().value, 1);
		GC.tickets = GC.maxTickets;
		Wait(3f);
		Assert.False(Tally.GameOver);
		FinishRun();
		// A fresh run ended at the ticket maximum: now resuming loses the run instead of driving
		// on.
		GC.tickets = GC.maxTickets;
		Send("GameController", "ResumeGame");
		Wait(0.5f);
		Assert.True(Tally.GameOver);
		Assert.Equal(1f, Alpha("Tally"));
		Assert.False(Active("ResumeButton"));
		Assert.True(Tally.gameOver.enabled && !Tally.winLabel.enabled);
		Wait(5f);
		Assert.True(Active("GameOverCharacter") && !Active("WinCharacter"));
	}

	[Fact]
	public void IntroSkipFromTheSecondLaunchStartsDrivingAndPauseHidesTheCanvases()
	{
		Load("game");
		Assert.False(Active("SkipButton"));
		Load("game");
		Assert.True(Active("SkipButton"));
		Send("EndGame", "MaySkip");
		Assert.False(Active("CutCamera0") || Active("CutCamera1") || Active("CutCamera2"));
		Assert.True(Active("CanvasSpeed"));
		Assert.False(Active("SkipButton"));
		EndGameNextButton end = EndGameNextButton.Instance;
		Send("EndGame", "OnPause");
		Assert.False(Active("CanvasStart") || Active("CanvasCustom"));
		Assert.All(end.slidersIm, im => Assert.False(im.enabled));
		Send("EndGame", "OnResume");
		Assert.True(Active("CanvasStart") && Active("CanvasCustom"));
		Assert.All(end.slidersIm, im => Assert.True(im.enabled));
	}

	[Fact]
	public void SoundSwitchedOffSilencesEveryAnnouncement()
	{
		StartGame();
		Send("SoundButton", "SwitchSound");
		Assert.False(UserSettings.SoundEnabled);
		Assert.Equal(1f, Alpha("SoundOff"));
		Assert.Equal(0f, Alpha("SoundOn"));
		Doors();
		Wait(15f);
		Doors();
		Slide("ThrottleSlider", 0.5f);
		// The 45 s cover the trip to Station2, as the next assertion shows, so the arrival's
		// announcement is silenced as well as the departure's.
		Assert.False(AnnouncesWithin(45f));
		Assert.Equal("Station2", Train.player.currentStation.name);
	}

	[Fact]
	public void AnnouncementHurriesPassengersAndTheyCalmDownAfter()
	{
		StartGame();
		Doors();
		Wait(15f);
		var riders = Train.player.GetComponentsInChildren<ThirdPersonCharacter>();
		Assert.NotEmpty(riders);
		Doors();
		Wait(1f);
		Assert.True(Informator.Instance.ItemAudio.isPlaying);
		Assert.All(riders, p => Assert.InRange(p.moveSpeedMultiplier, 1.15f, 1.2f));
		Wait(3f);
		Assert.All(riders, p => Assert.InRange(p.moveSpeedMultiplier, 1f, 1.01f));
	}

	[Fact]
	public void EditorKeysCheatOnlyInTheEditor()
	{
		StartGame();
		foreach (KeyCode k in new[] { KeyCode.R, KeyCode.S, KeyCode.T, KeyCode.W }) Key(k);
		Assert.Equal(0, Stats.Exp);
		Assert.False(UISpeedLeveler.autobotMode);
		Assert.True(Tutorial.isFirstTime);
		Assert.Equal(0f, Speed);
		// Only with isEditor set do the keys act: R sets exp to 99999, S turns on autobot, T ends
		// the tutorial, and W sets speed above 99 and clears the 3 tickets.
		Application.isEditor = true;
		Key(KeyCode.R);
		Assert.Equal(99999, Stats.Exp);
		Key(KeyCode.S);
		Assert.True(UISpeedLeveler.autobotMode);
		Key(KeyCode.T);
		Assert.False(Tutorial.isFirstTime);
		GC.tickets = 3;
		Key(KeyCode.W);
		Assert.True(Speed > 99f);
		Assert.Equal(0, GC.tickets);
	}

	// Slip: UIPassangersCount seeded its last value from tickets, so it flashed on its first frame.
	[Fact]
	public void PassengerCountFlashesOnlyWhenThePassengerCountChanges()
	{
		StartGame();
		// Two tickets against zero passengers make the values differ, so a count seeded from
		// tickets would flash on its first frame; Toggle means no flash, and Forward means a flash
		// started.
		GC.tickets = 2;
		var go = new GameObject("Count");
		go.AddComponent<UILabel>();
		var count = go.AddComponent<UIPassangersCount>();
		count.colorPassangers = go.AddComponent<TweenColor>();
		count.lightsOn = new GameObject("Lights").AddComponent<UITexture>();
		count.curve = new AnimationCurve();
		Engine.Frame(Scenes.Step);
		Assert.Equal(AnimationOrTween.Direction.Toggle, count.colorPassangers.direction);
		GC.passangersInTrain = 1;
		Engine.Frame(Scenes.Step);
		Assert.Equal(AnimationOrTween.Direction.Forward, count.colorPassangers.direction);
	}
}
