// The menu and loading scenes: every menu component of src/ wired as a scene file would.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Menu()
	{
		var root = new GameObject("Menu");
		// The root stays inactive while the objects under it are built and their fields are
		// filled, and is activated only at the end of Menu.
		root.SetActive(false);
		Transform r = root.transform;
		Add<NMenu>("NMenu", r);
		UtilSkill skill = Add<UtilSkill>("UtilSkill", r);
		Transform avatar = Add<AvatarTween>("Avatar", r).transform;
		// Four avatar images are made as children of the Avatar object: Pers0 to Pers3.
		skill.persImages = new GameObject[4];
		for (int i = 0; i < 4; i++)
			skill.persImages[i] = Make("Pers" + i, avatar);
		Add<StatisticPlayer>("StatisticPlayer", r);
		Add<MenuController>("MenuController", r);

		// The main panel; the depot (the garage: trains, info, skins, lines) is there from the start and registers itself.
		GameObject panel = Make("MainPanel", r);
		// MainMenu.depo is not set here. DepoController.Start finds this MainMenu and assigns
		// itself.
		Add<MainMenu>("MainMenu", r).mainPanel = panel;
		Button("PlayText", panel.transform, "").AddComponent<LocalizeItem>().loc = "menu_play";
		Button("DepoText", panel.transform, "").AddComponent<LocalizeItem>().loc = "menu_depo";
		LocalizatorMenu words = Add<LocalizatorMenu>("LocalizatorMenu", panel.transform);
		// Texts gives every public field of type Text on LocalizatorMenu its own child Text before
		// the Lock label is added.
		Texts(words, words.transform);
		words.Lock = Label("Lock", words.transform);

		Transform depo = Add<DepoController>("Depo", r).transform;
		InfoTrainsData info = Add<InfoTrainsData>("InfoTrainsData", depo);
		Texts(info, info.transform);
		// This relies on the Texts call above having filled InfoTrainsData.PeopleUI.
		info.PeopleUI.gameObject.AddComponent<UICanvasColorer>();
		ChangeSkinTrain skins = Add<ChangeSkinTrain>("ChangeSkinTrain", depo);
		// Four carriages and sixteen skin slots, four per train. MenuController.SelectTrain starts
		// train i at slot i * 4, so train 2 uses slots 8 to 11.
		skins.MainVagon = new Renderer[4];
		skins.CurrentColor = new Image[4];
		skins.ColorInterface = new Image[4];
		skins.mVagonTexture = new Texture[16];
		skins.AllColors = new Color32[16];
		for (int i = 0; i < 4; i++)
		{
			// Carriages sit 5 units apart along x, so Vagon3 ends up at x = 15.
			skins.MainVagon[i] = Make("Vagon" + i, skins.transform, new Vector3(i * 5f, 0f, 0f)).AddComponent<Renderer>();
			skins.MainVagon[i].sharedMaterial = new Material { name = "Vagon" + i };
			skins.CurrentColor[i] = Add<Image>("Current" + i, skins.transform);
			skins.ColorInterface[i] = Add<Image>("Swatch" + i, skins.transform);
		}
		for (int i = 0; i < 16; i++)
		{
			skins.mVagonTexture[i] = Blank();
			skins.mVagonTexture[i].name = "Skin" + i;
			// The red channel rises and the green falls in steps of 16. For i = 3 the colour is
			// (48, 207, 128, 255), and for i = 15 it is (240, 15, 128, 255), so neither channel
			// leaves the byte range.
			skins.AllColors[i] = new Color32((byte)(i * 16), (byte)(255 - i * 16), 128, 255);
		}
		LinesData lines = Add<LinesData>("LinesData", depo);
		Texts(lines, lines.transform);

		Add<MGC>("MGC", r).MGButton = Button("MGButton", r, "MG");

		CutScenesMenu cuts = Add<CutScenesMenu>("CutScenesMenu", r);
		cuts.SettingsSprite = Add<UISprite>("SettingsSprite", cuts.transform);
		cuts.MainCam = Make("MainCamera", r, new Vector3(5f, 3f, -12f));
		cuts.MainCam.AddComponent<Camera>();
		// The menu camera is aimed at the first carriage.
		cuts.MainCam.AddComponent<LookAtEr>().target = skins.MainVagon[0].transform;
		for (int i = 0; i < 4; i++)
		{
			// TrainsCut and cameraItems are indexed without being allocated here, so CutScenesMenu
			// must already hold at least four entries in each.
			cuts.TrainsCut[i] = Hidden("TrainCut" + i, cuts.transform);
			cuts.cameraItems[i].cameras = new Camera[2];
			// "ab"[j] gives the two cameras per train the suffixes a and b, as in CutCam0a and
			// CutCam0b.
			for (int j = 0; j < 2; j++)
				cuts.cameraItems[i].cameras[j] = Hidden("CutCam" + i + "ab"[j], cuts.TrainsCut[i].transform).AddComponent<Camera>();
		}

		DailyContract daily = Add<DailyContract>("DailyContract", r);
		Transform d = daily.transform;
		daily.DailyButton = Button("DailyButton", d, "Daily contract");
		// The contract UI is given the main panel and the depot as the containers it works with.
		daily.GuiContainer = new GameObject[] { panel, depo.gameObject };
		daily.Menu = Hidden("DailyMenu", d);
		// The contract panel's tween runs from a point 10 units below the DailyContract object to
		// that object's own origin.
		daily.contractMove = Button("ContractPanel", daily.Menu.transform, "Contract").AddComponent<TweenTransform>();
		daily.contractMove.from = Make("ContractFrom", d, new Vector3(0f, -10f, 0f)).transform;
		daily.contractMove.to = Make("ContractTo", d).transform;
		// The agree picture and the resume button start inactive, because shown is false.
		daily.AgreeImage = Button("AgreeImage", daily.Menu.transform, "Agreed", false);
		daily.ResumeButton = Button("ResumeButton", daily.Menu.transform, "Resume", false);

		GirlPlayButtonControl girl = Add<GirlPlayButtonControl>("GirlButton", r);
		girl.GirlIdleBtn = Button("GirlIdle", girl.transform, "Girl");
		girl.GirlActionBtn = Button("GirlAction", girl.transform, "Girl plays", false);
		root.SetActive(true);
	}

	static void Loading()
	{
		var root = new GameObject("Loading");
		root.SetActive(false);
		Transform r = root.transform;
		// CustomLevelLoader.Awake starts an async load of its stored next level, which is "menu"
		// unless LoadLevel changed it.
		Add<CustomLevelLoader>("CustomLevelLoader", r);
		LoadProgressBar bar = Add<LoadProgressBar>("LoadProgressBar", r);
		bar.loadIm = Add<Image>("LoadBar", r);
		// A fill of 0 makes the "show" command list the bar as "LoadBar: filled 0.00".
		bar.loadIm.fillAmount = 0f;
		bar.startScreen = Make("StartScreen", r);
		bar.timer = Button("Timer", bar.startScreen.transform, "10").GetComponent<Text>();
		bar.timeInput = 3;
		root.SetActive(true);
	}

	// A button or picture that shows as a caption in `show`.
	static GameObject Button(string name, Transform parent, string caption, bool shown = true)
	{
		Text t = Text(name, parent);
		t.text = caption;
		// When shown is false, the whole GameObject is deactivated; the Text component itself
		// stays enabled.
		t.gameObject.SetActive(shown);
		return t.gameObject;
	}

	// Each public Text field of c gets a Text named after the field.
	static void Texts(MonoBehaviour c, Transform parent)
	{
		// GetFields returns only public fields. Only fields whose type is exactly Text are
		// matched, so fields of a subclass of Text are left alone.
		foreach (System.Reflection.FieldInfo f in c.GetType().GetFields())
			if (f.FieldType == typeof(Text))
				f.SetValue(c, Text(f.Name, parent));
	}
}
