/*
 * Checks the loading and menu scenes: the way from a finished game through loading to the menu, ad
 * and no-ads handling, train and skin choice, line details, localisation, ranks, menu states, cut
 * scenes, the daily contract, the girl animation and star ratings. Tests load a scene by name,
 * send messages to named objects and advance simulated time before reading labels, PlayerPrefs and
 * singletons. The constructor and Dispose both reset the statics that survive a scene, and the
 * constructor also reloads the localised strings.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Play
{
	public MenuTests()
	{
		// Runs before each test, so none starts with another test's ad prompt, carried skin or
		// store purchase.
		Clean();
		Localizator.Init();
	}

	public override void Dispose()
	{
		Clean();
		base.Dispose();
	}

	// Statics that outlive a scene: the session's one ad prompt, the carried skin, the store.
	static void Clean()
	{
		LoadProgressBar.showed = false;
		SkinSave.skin = null;
		DDDStoreManager.Instance.nonconsumables[0].bought = false;
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name);
	}

	[Fact]
	public void NextLevelGoesThroughTheLoadingSceneToTheMenuWithTimeRunning()
	{
		Load("game");
		Time.timeScale = 0f;
		Send("EndGame", "NextLevel");
		Assert.Equal(1f, Time.timeScale);
		Image bar = Find("LoadBar").GetComponent<Image>();
		int shown = AMEvents.Ad.Interstitial.shown;
		Send("LoadProgressBar", "ShowAuto");
		// The second ShowAuto adds no interstitial: only one prompt per session, tracked by
		// LoadProgressBar.showed, which Clean resets.
		Send("LoadProgressBar", "ShowAuto");
		Assert.Equal(shown + 1, AMEvents.Ad.Interstitial.shown);
		float fill = 0f;
		// Samples the fill on each frame while the bar exists, for at most 300 frames; the last
		// sample shows that the bar reached 0.9 before the scene moved on.
		for (int i = 0; i < 300 && Shown("LoadBar"); i++)
		{
			fill = bar.fillAmount;
			Engine.Frame(Scenes.Step);
		}
		Assert.True(fill >= 0.9f);
		Find("MainMenu");
	}

	[Fact]
	public void OpenStartWindowHoldsTheLoadUntilTheAdUnlessNoAdsIsBought()
	{
		OpenLoadingWithStartWindow();
		// With the start window open the load waits past 10 s until ShowAuto, and the menu follows
		// within a second; with no-ads bought the window never shows.
		Wait(10f);
		Assert.True(Shown("StartScreen"));
		Send("LoadProgressBar", "ShowAuto");
		Assert.False(Shown("StartScreen"));
		Wait(1f);
		Find("MainMenu");

		DDDStoreManager.Instance.nonconsumables[0].bought = true;
		OpenLoadingWithStartWindow();
		Assert.False(Shown("StartScreen"));
		Wait(5f);
		Find("MainMenu");
	}

	static void OpenLoadingWithStartWindow()
	{
		Engine.LoadScene("loading");
		LoadProgressBar.startWindow = true;
		Engine.Frame(Scenes.Step);
	}

	[Fact]
	public void NoAdsButtonAsksTheStoreWhichStaysUnpaidAndUsesTheSessionsPrompt()
	{
		Load("loading");
		var bar = Object.FindObjectOfType<LoadProgressBar>();
		// The stub's Debug.Log writes to Console, so the message is caught by swapping
		// Console.Out, which finally restores even if ShowBanner throws.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			bar.ShowBanner();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("noads not paid", log.ToString());
		Assert.False(DDDStoreManager.Instance.nonconsumables[0].bought);
		Assert.False(AMEvents.Ad.Banner.IsAdDisabled());
		int shown = AMEvents.Ad.Interstitial.shown;
		// No interstitial follows, because the banner request already used the session's one
		// prompt.
		bar.ShowAuto();
		Assert.Equal(shown, AMEvents.Ad.Interstitial.shown);
	}

	[Fact]
	public void PickedTrainShowsItsWornInfoAndIsTheOneDrivenInTheGame()
	{
		Load("menu");
		Send("MenuController", "SelectTrain", 2);
		Assert.Equal("81-740", Label("NameUI"));
		Assert.Equal("4х72kW", Label("SpeedUI"));
		Assert.Equal("130km/h", Label("MaxPutUI"));
		Assert.Equal("200", Label("PeopleUI"));
		Assert.Equal("150t", Label("WeightUI"));
		Assert.Equal(2, PlayerPrefs.GetInt("playerTrain"));
		// After Stats.SetSpeedTrain(2), selecting again shows 128km/h instead of 130km/h, and the
		// game's train takes Stats.GetSpeedTrain(2) as its maxSpeed.
		Stats.SetSpeedTrain(2);
		Send("MenuController", "SelectTrain", 2);
		Assert.Equal("128km/h", Label("MaxPutUI"));
		Load("game");
		Assert.Equal(Stats.GetSpeedTrain(2), Train.player.trainController.maxSpeed);
	}

	[Fact]
	public void ChosenSwatchIsSavedMarkedAndWornByTheSpawnedTrain()
	{
		Load("menu");
		Send("MenuController", "SelectTrain", 1);
		Send("ChangeSkinTrain", "SetColor", 2);
		ChangeSkinTrain skins = ChangeSkinTrain.Instance;
		Assert.Equal(2, PlayerPrefs.GetInt("trainColor1"));
		// Exactly one of the four swatch marks is on, and for train 1 with colour 2 the expected
		// texture is mVagonTexture[6].
		for (int i = 0; i < 4; i++) Assert.Equal(i == 2, skins.CurrentColor[i].enabled);
		Assert.Same(skins.mVagonTexture[6], skins.MainVagon[1].sharedMaterial.GetTexture("_MainTex"));
		Load("game");
		Renderer mesh = Train.player.GetComponentsInChildren<Renderer>(true)[0];
		// The spawned train's own material copy carries the chosen skin texture.
		Assert.Equal("Skin6", mesh.material.GetTexture("_MainTex").name);
	}

	[Fact]
	public void LinePanelCountsToTheLinesExactFigures()
	{
		Load("menu");
		Send("LinesData", "SetLineData", 0);
		// A second in, the count is still climbing toward 12, so it lies between 1 and 11; 2.1 s
		// in, every figure is exact.
		Wait(1f);
		Assert.InRange(int.Parse(Label("NumStations").Split(' ')[0]), 1, 11);
		Wait(1.1f);
		Assert.Equal("Circle line", Label("NameLine"));
		Assert.Equal("12 stations", Label("NumStations"));
		Assert.Equal("14.9 km", Label("Distance"));
		Assert.Equal("400000 passengers", Label("Peoples"));
		Send("LinesData", "SetLineData", 3);
		Wait(1f);
		// Line data 3 counts down from the 12 left on the panel, so a second in it reads between 5
		// and 11 before settling on 4.
		Assert.InRange(int.Parse(Label("NumStations").Split(' ')[0]), 5, 11);
		Wait(1.1f);
		Assert.Equal("4 stations", Label("NumStations"));
		Assert.Equal("14 km", Label("Distance"));
		Assert.Equal("130 passengers", Label("Peoples"));
	}

	[Fact]
	public void MenuSpeaksEnglishOrRussianByTheSystemLanguageAndUnknownKeysComeBackAsThemselves()
	{
		Load("menu");
		Assert.Equal("Play", Label("PlayText"));
		Assert.Equal("Experience", Label("ExpText"));
		Assert.Equal("Locked", Label("Lock"));
		Assert.Equal("Assistant driver", Label("Zvanie"));
		Assert.Equal("no_such_key", Localizator.GetString("no_such_key"));
		CultureInfo culture = CultureInfo.CurrentUICulture;
		try
		{
			// The UI culture is what picks Russian here; finally restores it and reloads the
			// strings so later tests get English.
			CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
			Localizator.Init();
			Load("menu");
			Assert.Equal("Играть", Label("PlayText"));
			Assert.Equal("Опыт", Label("ExpText"));
			Assert.Equal("Закрыто", Label("Lock"));
			Assert.Equal("Помощник машиниста", Label("Zvanie"));
			Send("MenuController", "SelectTrain", 0);
			Assert.Equal("90км/ч", Label("MaxPutUI"));
			Assert.Equal("no_such_key", Localizator.GetString("no_such_key"));
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
			Localizator.Init();
		}
	}

	[Fact]
	public void RankRisesAtShownLevels15And40And60WithLevelsToTheNext()
	{
		void Check(int level, int rank, string name, int next)
		{
			PlayerPrefs.SetInt("lvlP", level);
			Load("menu");
			Assert.Equal(rank, StatisticPlayer.Instance.zvanie);
			Assert.Equal(name, Label("Zvanie"));
			Assert.Equal("Levels to the next rank: " + next, Label("NewRank"));
		}
		// Stored levels are shown one higher: stored 14 is shown level 15, rank 1, with 25 levels
		// to 40; stored 58 is shown 59, one short of 60; stored 59 reaches the top rank with 0
		// left.
		Check(13, 0, "Assistant driver", 1);
		Check(14, 1, "Driver", 25);
		Check(58, 2, "Senior driver", 1);
		Check(59, 3, "Master driver", 0);
	}

	[Fact]
	public void MgButtonShowsOnlyInTheNormalMenuState()
	{
		Load("menu");
		Assert.True(Shown("MGButton"));
		Send("MainMenu", "PlayButton");
		Assert.Equal(NMenu.NMenuState.Depo, NMenu.Instance.State);
		Assert.False(Shown("MainPanel"));
		Assert.False(Shown("MGButton"));
		// Setting the state alone does not show the button; it comes back only after a frame.
		NMenu.Instance.State = NMenu.NMenuState.Normal;
		Wait(Scenes.Step);
		Assert.True(Shown("MGButton"));
	}

	[Fact]
	public void CutSceneShowsOneTrainWithOneCameraEvery5SecondsUntilOff()
	{
		Load("menu");
		CutScenesMenu cuts = CutScenesMenu.Instance;
		Send("CutScenesMenu", "SelectTrainCut", 2);
		Assert.False(cuts.MainCam.activeSelf);
		AssertCut(cuts, 2);
		// The test breaks the cut by hand: train 2 hidden and all its cameras on, which stays so
		// at 4.8 s and is put right at the 5 s tick.
		cuts.TrainsCut[2].SetActive(false);
		foreach (Camera c in cuts.cameraItems[2].cameras) c.gameObject.SetActive(true);
		Wait(4.8f);
		AssertCut(cuts, -1);
		Wait(0.2f);
		AssertCut(cuts, 2);

		Send("CutScenesMenu", "OffCams");
		AssertCut(cuts, -1);
		Wait(6f);
		AssertCut(cuts, -1);
		// After OffCams, even showing train 0 by hand and calling SelectCam leaves no train shown
		// six seconds later, so train 0 has been hidden again and the cycle does not resume.
		cuts.TrainsCut[0].SetActive(true);
		Send("CutScenesMenu", "SelectCam", 1);
		Wait(6f);
		AssertCut(cuts, -1);
	}

	static void AssertCut(CutScenesMenu cuts, int shown)
	{
		// -1 checks that all four trains are hidden and skips the camera check.
		for (int i = 0; i < 4; i++) Assert.Equal(i == shown, cuts.TrainsCut[i].activeSelf);
		if (shown >= 0) Assert.Single(cuts.cameraItems[shown].cameras, c => c.gameObject.activeSelf);
	}

	[Fact]
	public void DailyContractOpensOverTheMenuAndCloseKeepsTheAgreement()
	{
		Load("menu");
		Send("DailyContract", "OpenMenu");
		Assert.False(Shown("MainPanel") || Shown("Depo") || Shown("DailyButton"));
		Assert.Equal(Find("ContractTo").transform.position, Find("ContractPanel").transform.position);
		Send("DailyContract", "Agree");
		Assert.True(Shown("AgreeImage") && Shown("ResumeButton"));
		Send("DailyContract", "Close");
		Assert.True(Shown("MainPanel") && Shown("Depo") && Shown("DailyButton"));
		Assert.False(Shown("DailyMenu"));
		Assert.True(Find("DailyContract").GetComponent<DailyContract>().AgreeImage.activeSelf);
	}

	[Fact]
	public void GirlActionHidesAfter3SecondsAndOnlyReplayBringsTheIdleBack()
	{
		Load("menu");
		Send("GirlButton", "PlayGirl");
		Assert.False(Shown("GirlIdle"));
		Assert.True(Shown("GirlAction"));
		Wait(2.9f);
		Assert.True(Shown("GirlAction"));
		Wait(0.2f);
		Assert.False(Shown("GirlAction") || Shown("GirlIdle"));
		Send("GirlButton", "Replay");
		Assert.True(Shown("GirlIdle"));
		Assert.False(Shown("GirlAction"));
	}

	[Fact]
	public void TutorialDepoButtonLoadsTheMenuPressesPlayAndGoes()
	{
		Load("game");
		Send("TutorialDepoButton", "Click");
		Wait(0.2f);
		Find("MainMenu");
		Assert.Equal(NMenu.NMenuState.Depo, NMenu.Instance.State);
		Assert.False(Shown("MainPanel"));
		Assert.False(Shown("TutorialDepoButton"));
	}

	[Fact]
	public void StarsFollowPassengersPerFineWithThresholds10And5()
	{
		Load("menu");
		int Stars(int passengers, float fines)
		{
			var level = new GameObject("Level").AddComponent<LevelProgress>();
			for (int i = 0; i < passengers; i++) level.AddPassanger();
			level.AddBadPoints(fines);
			return level.CalculateStars();
		}
		Assert.Equal(3, Stars(1, 0f));
		Assert.Equal(1, Stars(0, 0f));
		// Passengers per fine: 5/50 = 10 gives 3 stars and 5/51 falls to 2; 5/100 = 5 still gives
		// 2 and 5/101 gives 1; with no fines, 1 passenger gives 3 and 0 passengers give 1.
		Assert.Equal(3, Stars(5, 50f));
		Assert.Equal(2, Stars(5, 51f));
		Assert.Equal(2, Stars(5, 100f));
		Assert.Equal(1, Stars(5, 101f));
	}
}
