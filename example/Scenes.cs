// Builds the scenes in code as scene files would: objects under an inactive root, every field that
// the scripts read filled, then the root activated. Art and sound are blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The length of one simulated frame in seconds. Program's wait command divides by it to count
	/// frames.
	/// </summary>
	public const float Step = 1f / 30f;

	/// <summary>
	/// Maps each scene name to the method that builds it. BuildList holds the scene order.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["menu"] = Menu;
		Engine.Scenes["loading"] = Loading;
		Engine.Scenes["game"] = Game;
		Engine.BuildList = new List<string> { "menu", "loading", "game" };
	}

	static GameObject Make(string name, Transform parent)
	{
		var go = new GameObject(name);
		// With worldPositionStays false the new child keeps its local values, so the position set
		// afterwards is relative to the parent.
		go.transform.SetParent(parent, false);
		return go;
	}

	static GameObject Make(string name, Transform parent, Vector3 position)
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = position;
		return go;
	}

	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	static UILabel Label(string name, Transform parent)
	{
		return Add<UILabel>(name, parent);
	}

	static Text Text(string name, Transform parent)
	{
		return Add<Text>(name, parent);
	}

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	static AudioClip Silence(string name, float seconds)
	{
		// Mono clips at 8000 samples per second, with the sample count cut to a whole number: 1.5
		// seconds gives 12000 samples.
		return AudioClip.Create(name, (int)(seconds * 8000), 1, 8000, false);
	}

	static Texture2D Blank()
	{
		return new Texture2D(4, 4);
	}

	// The game scene: a straight route along +z with three stations 500 m apart (the train spawns at
	// the first, right platform; the second has both; the third the left), a trigger 40 m before
	// each later station, and the HUD.
	static void Game()
	{
		var root = new GameObject("Game");
		// As in the other scenes, nothing wakes until the root is activated at the end of Game.
		root.SetActive(false);
		Transform r = root.transform;

		var gc = Add<GameController>("GameController", r);
		Add<NGameMenu>("NGameMenu", r);
		var informator = Add<Informator>("Informator", r);
		informator.ItemAudio = informator.gameObject.AddComponent<AudioSource>();
		informator.StationStart = Silence("StationStart", 1f);
		informator.StationEnd = Silence("StationEnd", 2f);
		// Twelve station-name clips are made, though the route has only three stations.
		informator.NameStation = new AudioClip[12];
		for (int i = 0; i < 12; i++) informator.NameStation[i] = Silence("Station" + i, 1.5f);
		// The voice manager plays through the informator's AudioSource instead of its own.
		Add<VoiceManager>("VoiceManager", r).source = informator.ItemAudio;
		var sound = Add<SoundPlayer>("SoundPlayer", r);
		sound.source = sound.gameObject.AddComponent<AudioSource>();
		// The clip order is kept: index 0 is "metroarrive", index 1 is "train_pneumo".
		sound.clips = new[] { Silence("metroarrive", 2f), Silence("train_pneumo", 1f) };
		var doorsSound = Add<DoorsSound>("DoorsSound", r);
		doorsSound.source = doorsSound.gameObject.AddComponent<AudioSource>();
		doorsSound.open = Silence("doors_open", 1f);
		doorsSound.close = Silence("doors_close", 1f);
		Add<DoorsController>("DoorsController", r);
		Add<WayController>("WayController", r);
		Add<TrainSpeedControlManager>("TrainSpeedControlManager", r);
		Add<SignsVizualizer>("SignsVizualizer", r);
		Add<SkinLoader>("SkinLoader", r);
		Add<Timer>("Timer", r);
		Add<Tumbler>("Tumbler", r);
		Add<Cheat>("Cheat", r);
		var util = Add<UtilSkill>("UtilSkill", r);
		util.persImages = new GameObject[4];
		for (int i = 0; i < 4; i++) util.persImages[i] = Make("Rank" + i, util.transform);

		// Route, stations and triggers.
		Transform route = Make("Route", r).transform;
		var stations = new Station[3];
		for (int s = 0; s < 3; s++)
		{
			Station st = Add<Station>("Station" + (s + 1), route);
			// Stations sit at z = 0, 500 and 1000.
			st.transform.localPosition = new Vector3(0, 0, 500 * s);
			st.gameObject.AddComponent<Collider>().radius = 120f;
			// Station 1 has only right doors, station 2 has both sides, and station 3 has only
			// left doors.
			st.leftDoors = s != 0;
			st.rightDoors = s != 2;
			st.stationCamera = Add<Camera>("Station" + (s + 1) + "Camera", st.transform);
			// The camera stands on the right side (x = 10) wherever there are right doors; only
			// station 3 puts it at x = -10.
			st.stationCamera.transform.localPosition = new Vector3(st.rightDoors ? 10 : -10, 3, 0);
			st.stationCamera.gameObject.SetActive(false);
			var points = new List<Transform>();
			for (int i = 0; i < 3; i++)
			{
				// Spawn points lie 6 units out on each open side at z = -5, 0 and 5. Station 2
				// gets six, interleaved R0, L0, R1, L1, R2, L2, and the others get three.
				if (st.rightDoors) points.Add(Make("SpawnR" + i, st.transform, new Vector3(6, 0, 5 * i - 5)).transform);
				if (st.leftDoors) points.Add(Make("SpawnL" + i, st.transform, new Vector3(-6, 0, 5 * i - 5)).transform);
			}
			st.spawnPoints = points.ToArray();
			stations[s] = st;
		}
		// Only the middle station's camera is turned toward its station.
		stations[1].stationCamera.gameObject.AddComponent<LookAtEr>().target = stations[1].transform;
		var triggers = new List<TTrigger>();
		// Triggers exist only for stations 2 and 3, 40 units short of each: at z = 460 and z =
		// 960.
		for (int s = 1; s < 3; s++)
		{
			TTrigger t = Add<TTrigger>("Trigger" + (s + 1), route);
			t.transform.localPosition = new Vector3(0, 0, 500 * s - 40);
			t.gameObject.AddComponent<Collider>().radius = 2f;
			t.station = stations[s];
			triggers.Add(t);
		}
		Add<TTriggerManager>("TTriggerManager", r).triggers = triggers;
		var depo = Add<DepoDestroyer>("DepoDestroyer", r);
		// The depot sits 30 units behind DepoDestroyer. DepoDestroyer.Player is not set here, and
		// DepoDestroyer removes the depot only after Player has been set.
		depo.depo = Make("Depo", depo.transform, new Vector3(0, 0, -30));

		// HUD.
		Transform hud = Add<UIWidget>("HUD", r).transform;
		// The HUD's alpha also decides what "show" lists, because Program.Visible skips any label
		// under a widget faded below 0.01.
		hud.gameObject.AddComponent<UIFade>();
		Transform controls = Add<UIWidget>("Controls", r).transform;
		// The speedometer label and UISpeedometer share one object, and the label field points at
		// that same UILabel.
		var speedometer = Make("Speedometer", hud).AddComponent<UILabel>().gameObject.AddComponent<UISpeedometer>();
		speedometer.label = speedometer.GetComponent<UILabel>();
		speedometer.labelWarning = Label("SpeedLimit", hud);
		speedometer.warningMark = Label("SpeedLimitUnit", hud);
		speedometer.speedMark = Label("SpeedUnit", hud);
		speedometer.normColor = Color.white;
		speedometer.overSpeedColor = Color.red;
		speedometer.WarningNormColor = Color.white;
		speedometer.WarningColor = Color.red;
		var help = Add<HelpSpeedUI>("HelpSpeedUI", hud);
		// The hint field is typed as UIWidget, so it is cast back to UILabel to set the text.
		help.hint = Label("ThrottleHint", help.transform);
		((UILabel)help.hint).text = "Move the throttle up";
		Add<UILabel>("Passangers", controls).gameObject.AddComponent<UIPassangersCount>();
		Add<UILabel>("Tickets", controls).gameObject.AddComponent<UITickets>();
		Add<UILabel>("Exp", controls).gameObject.AddComponent<UICoins>();
		var soundButton = Add<UISoundButton>("SoundButton", controls);
		UILabel on = Label("SoundOn", soundButton.transform), off = Label("SoundOff", soundButton.transform);
		on.text = "sound on";
		off.text = "sound off";
		soundButton.on = on;
		soundButton.off = off;
		var doorsButton = Add<UIWidget>("DoorsButton", controls).gameObject;
		var doorsTween = doorsButton.AddComponent<TweenAlpha>();
		doorsTween.from = 1f;
		var doors = doorsButton.AddComponent<UIDoorsButton>();
		doors.open = Label("OpenDoors", doorsButton.transform).gameObject;
		doors.close = Label("CloseDoors", doorsButton.transform).gameObject;
		doors.open.GetComponent<UILabel>().text = "open doors";
		doors.close.GetComponent<UILabel>().text = "close doors";
		var animator = Add<UITexture>("StationLights", hud).gameObject.AddComponent<UITextureAnimator>();
		animator.textures = new[] { Blank(), Blank(), Blank() };
		animator.speed = 3f;
		animator.delay = 2f;
		var tweenHelper = Add<UITweenHelper>("UITweenHelper", controls);
		tweenHelper.slidersTween = Make("Sliders", controls).AddComponent<TweenPosition>();
		var handle = Make("Handle", controls);
		var speedHelp = Add<UITexture>("SpeedHelp", controls);
		var skip = Label("SkipButton", controls);
		skip.text = "skip";

		var end = Add<EndGameNextButton>("EndGame", r);
		end.CanvasStart = Make("CanvasStart", controls);
		end.CanvasCustom = Make("CanvasCustom", controls);
		// CanvasSpeed starts inactive, so the throttle and speed bar inside it can't be found by
		// "slide" until something activates the canvas.
		end.CanvasSpeed = Hidden("CanvasSpeed", controls);
		end.SkipBtn = skip.gameObject;
		end.unlockNext = Add<LocalizedUILabel>("UnlockNext", end.CanvasCustom.transform);
		end.unlockNext.key = "unlockNext";
		Slider throttle = Add<Slider>("ThrottleSlider", end.CanvasSpeed.transform);
		var leveler = Add<UISpeedLeveler>("SpeedLeveler", end.CanvasSpeed.transform);
		leveler.slider = throttle;
		leveler.recomendedSlider = Add<Slider>("RecomendedSlider", leveler.transform);
		leveler.maxSpeedLabel = Label("MaxSpeed", leveler.transform);
		leveler.recomendedSpeedLabel = Label("RecomendedSpeed", leveler.transform);
		// Each throttle change calls the leveler's OnChange, whatever the new value is.
		throttle.onValueChanged.AddListener(v => leveler.OnChange());
		var speedBar = Add<UITrainSpeedSlider>("SpeedBar", end.CanvasSpeed.transform);
		speedBar.controlSlider = throttle;
		speedBar.slider = speedBar.gameObject.AddComponent<Slider>();
		speedBar.texture = speedBar.gameObject.AddComponent<Image>();
		speedBar.green = new Color32(0, 255, 0, 255);
		speedBar.red = new Color32(255, 0, 0, 255);
		speedBar.pale = new Color32(200, 200, 200, 255);
		// The Image added to the throttle here is a new component, separate from the speed bar's
		// texture.
		end.slidersIm = new[] { throttle.gameObject.AddComponent<Image>(), speedBar.texture };
		var cut = Add<StartCutScene>("CutScene", r);
		cut.cutCameras = new GameObject[3];
		for (int i = 0; i < 3; i++) cut.cutCameras[i] = Add<Camera>("CutCamera" + i, cut.transform).gameObject;
		Add<UITutorialDepoButton>("TutorialDepoButton", controls);
		var choose = Add<ChooseWindow>("ChooseWindow", controls);
		choose.Avatar = new[] { Add<Image>("Avatar", choose.transform) };
		choose.Zvanie = new[] { Add<Image>("Zvanie", choose.transform) };

		// End-of-run tally and result window.
		var tally = Add<UIWidget>("Tally", r).gameObject.AddComponent<UICoinCounter>();
		Transform tt = tally.transform;
		tally.speed = 0.2f;
		tally.minSpeed = 0.05f;
		tally.ResumeButton = Label("ResumeButton", tt).gameObject;
		tally.ResumeButton.GetComponent<UILabel>().text = "resume";
		tally.MenuBtn = Add<UITexture>("MenuButton", tt);
		tally.menuText = Label("MenuText", tt).gameObject;
		tally.TripsCount = Label("TripsCount", tt);
		tally.Silver = Label("Silver", tt);
		tally.progressPlayer = Add<UITexture>("LevelBar", tt);
		tally.passangersCount = Label("PassangersCount", tt);
		tally.ticketsCount = Label("TicketsCount", tt);
		tally.goldCount = Label("Gold", tt);
		tally.goldCount.gameObject.AddComponent<UICoinsLabelColorer>().animStats = true;
		tally.targetNext = Label("TargetNext", tt);
		tally.LevelMain = Label("Level", tt);
		tally.lvlUpTween = tally.LevelMain.gameObject.AddComponent<TweenAlpha>();
		tally.Koef = Label("Koef", tt).gameObject;
		tally.Koef.AddComponent<TweenAlpha>();
		tally.winLabel = Add<LocalizedUILabel>("WinLabel", tt);
		tally.winLabel.key = "win";
		tally.gameOver = Add<LocalizedUILabel>("GameOverLabel", tt);
		tally.gameOver.key = "gameOver";
		tally.Win = tally.gameObject.AddComponent<AudioSource>();
		var pers = Add<WinLoosePers>("WinLoosePers", tt);
		pers.window = Hidden("ResultWindow", pers.transform);
		pers.winPers = Label("WinCharacter", pers.window.transform).gameObject;
		pers.winPers.GetComponent<UILabel>().text = "the driver smiles";
		pers.loosePers = Label("GameOverCharacter", pers.window.transform).gameObject;
		pers.loosePers.GetComponent<UILabel>().text = "the driver is sacked";

		// The GameController is wired last, once all the HUD objects it refers to exist.
		gc.Handle = handle;
		gc.ControlsWidget = controls.GetComponent<UIWidget>();
		gc.SpeedHelp = speedHelp;
		gc.Helpers = new[] { help.gameObject };
		gc.itemsSpeed = new[] { speedometer.gameObject };
		gc.UI = new[] { hud.gameObject, controls.gameObject };
		gc.maxTickets = 5;
		gc.tutorialPassangersTransferedToWin = 2;
		// Runs need four transferred passengers in each of the four entries, and two in the
		// tutorial.
		gc.passangersTransferedToWin = new[] { 4, 4, 4, 4 };

		// Passenger and train prefabs.
		GameObject passanger = Engine.MakeAsset(new GameObject("Passanger"));
		passanger.AddComponent<ThirdPersonCharacter>();
		passanger.AddComponent<Animator>();
		passanger.AddComponent<PassangerController>();
		passanger.AddComponent<PassangerPanic>();
		passanger.AddComponent<Collider>().radius = 0.3f;
		// The respawner clones the passenger template through its PassangerController component.
		Add<RespawnController>("RespawnController", r).passangerPrefab = passanger.GetComponent<PassangerController>();
		Train train = TrainPrefab();

		var manager = Add<TrainSpawnManager>("TrainSpawnManager", r);
		// All four entries are the same train prefab.
		manager.mainPrefab = new List<Train> { train, train, train, train };
		var spawner = Add<TrainSpawner>("TrainSpawner", route);
		spawner.RootGame = route;
		spawner.PlayerPoint = Make("PlayerPoint", r).transform;
		// Spawning starts at the spawner itself, which sits at the route origin where station 1
		// stands.
		spawner.spawnPoint = spawner.firstPoint = spawner.transform;
		spawner.initOnStation = stations[0];
		// The spawner and TTriggerManager hold the same list instance, so a change through one is
		// seen by the other.
		spawner.triggers = triggers;
		manager.spawners = new List<TrainSpawner> { spawner };
		root.SetActive(true);
	}

	// Two carriages with two seats and a door on each side; the cab with its cameras and lights.
	static Train TrainPrefab()
	{
		GameObject train = Engine.MakeAsset(new GameObject("Train"));
		Transform t = train.transform;
		train.AddComponent<Collider>().radius = 1f;
		for (int v = 0; v < 2; v++)
		{
			var holder = Add<TrainPassangersHolder>("Vagon" + v, t);
			// The two carriages sit at z = -5 and z = 5.
			holder.transform.localPosition = new Vector3(0, 0, 10 * v - 5);
			holder.gameObject.AddComponent<Collider>().radius = 4f;
			// Capacity is 4, although only two seats are made per carriage.
			holder.capacity = 4;
			// holder.targets is added to without being created here, so TrainPassangersHolder must
			// supply the list.
			for (int i = 0; i < 2; i++) holder.targets.Add(Make("Seat" + i, holder.transform, new Vector3(0, 0, 2 * i - 1)).transform);
			// ExitL is marked left; ExitR keeps the default of false, which marks the right side.
			Make("ExitL", holder.transform, new Vector3(-2.5f, 0, 0)).AddComponent<ExitNode>().left = true;
			Make("ExitR", holder.transform, new Vector3(2.5f, 0, 0)).AddComponent<ExitNode>();
		}
		train.AddComponent<TrainEngineRelease>();
		var controls = train.AddComponent<TrainUserControls>();
		train.AddComponent<Train>();
		controls.tc = train.GetComponent<TrainEngineRelease>();
		controls.richagAnim = Add<Animator>("Lever", t);
		controls.camAnim = Add<Animator>("CameraLever", t);
		controls.camInside = Add<Camera>("CabCamera", t);
		controls.cameraGUIButton = Make("CameraButton", t);
		controls.guiCam = Make("GuiCamera", t);
		controls.camKabina = Make("Cab", t);
		controls.trainMesh = Hidden("TrainMesh", t);
		var mesh = controls.trainMesh.AddComponent<Renderer>();
		mesh.sharedMaterial = new Material();
		controls.MainCam = Add<Camera>("MainCamera", t).gameObject;
		controls.CamObjects = new GameObject[7];
		for (int i = 0; i < 7; i++) controls.CamObjects[i] = Add<Camera>("Camera" + (i + 1), t).gameObject;
		controls.actionCamRot = Add<TweenRotation>("ActionCameraTurn", t);
		for (int i = 0; i < 5; i++)
		{
			// actionCamPos is indexed up to 4 without being allocated here, so TrainUserControls
			// must provide at least five entries.
			controls.actionCamPos[i] = Add<TweenPosition>("ActionCamera" + i, t);
			controls.actionCamPos[i].to = new Vector3(0, 1, 0);
		}
		controls.Lights = new[] { Make("Light0", t), Make("Light1", t) };
		// The Train component of the template is returned, not the GameObject.
		return train.GetComponent<Train>();
	}
}
