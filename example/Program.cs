// Start program: it does the engine's part. It builds the scenes from the game's own classes, with the
// values an inspector would set, loads init, and takes typed commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;

public static class Program {

	public static void Main() {
		RegisterScenes();
		Engine.Load("init");
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>tap NAME, wait SECONDS, enter NAME, key NAME, close-ad, screen.</summary>
	public static void Command(string line) {
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GameObject target = GameObject.Find(arg);
		switch (words[0]) {
			case "":
				return;
			case "tap":
				GUIElement element = target ? target.GetComponent<GUIElement>() : null;
				if (!element) {
					Console.WriteLine("No active button called '" + arg + "'");
					return;
				}
				Rect rect = element.GetScreenRect();
				Engine.Touch(new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
				return;
			case "wait":
				float seconds;
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
				else Console.WriteLine("wait takes a number of seconds");
				return;
			case "enter":
				GameObject car = GameObject.FindGameObjectWithTag("CarCollider");
				if (!target || !car) {
					Console.WriteLine("No active car or trigger called '" + arg + "'");
					return;
				}
				Engine.Frame(() => target.SendMessage("OnTriggerEnter", car.GetComponent<Collider>()));
				return;
			case "key":
				Engine.Key(arg);
				return;
			case "close-ad":
				if (!Chartboost.closeInterstitial()) Console.WriteLine("No ad is open");
				return;
			case "screen":
				Console.WriteLine("Scene: " + Application.loadedLevelName);
				foreach (GUIText text in Engine.objects.Select(g => g.guiText).Where(t => t && t.enabled)) {
					Console.WriteLine(text.gameObject.name + ": " + text.text);
				}
				return;
			default:
				Console.WriteLine("Unknown command '" + words[0] + "'; try tap, wait, enter, key, close-ad or screen");
				return;
		}
	}

	public static void RegisterScenes() {
		Engine.Register("init", () => {
			Obj("AdsEnable").AddComponent<AdsEnable>();
			Obj("GlobalObject").AddComponent<GlobalObject>();
			UnityAdis unityAds = Obj("UnityAdis").AddComponent<UnityAdis>();
			unityAds.initUnityAds = true;
			unityAds.GameId = "1000001";
			AdcolonyAdis adcolony = Obj("AdcolonyAdis").AddComponent<AdcolonyAdis>();
			adcolony.initAdcolonyAds = true;
			adcolony.version = "1.0";
			adcolony.appId = "app0001";
			adcolony.zoneInterstitial = "zone0001";
			Obj("InitSceneController").AddComponent<InitSceneController>();
		});
		Engine.Register("menu", () => {
			Obj("GameAds").AddComponent<GameAds>();
			LevelButton("Play", 0.5f, 0.9f, "preview").gameObject.AddComponent<ButtonHide>();
			LevelButton("Garage", 0.5f, 0.8f, "garage");
			Button<GoGooglePlay>("GooglePlay", 0.5f, 0.7f).googlePlayLink = "market://details?id=com.example.cargame";
			Button<MoreApps>("MoreApps", 0.5f, 0.6f).gameObject.AddComponent<UnityAdis>();
			Button<RemoveAds>("RemoveAds", 0.5f, 0.5f);
			LevelButton("Exit", 0.5f, 0.4f, "exit");
		});
		Engine.Register("garage", () => {
			GameObject cars = Obj("CarList");
			CarList carList = cars.AddComponent<CarList>();
			for (int i = 0; i < 3; i++) {
				Off(Obj("Car" + i, cars)).AddComponent<CarLocked>().carLocked = i == 1;
			}
			Obj("Padlock").AddComponent<GUITexture>();
			Label("Price", 0.25f, 0.3f, "price : 100000");
			MoneyInGarage money = Label("Money", 0.5f, 0.9f, "").gameObject.AddComponent<MoneyInGarage>();
			Button<SelectCar>("Select", 0.5f, 0.2f).action = SelectCar.Action.Select;
			Button<SelectCar>("Next", 0.75f, 0.5f).action = SelectCar.Action.Next;
			Button<SelectCar>("Prev", 0.25f, 0.5f).action = SelectCar.Action.Prev;
			BuyInGarage buy = Button<BuyInGarage>("Buy", 0.75f, 0.3f);
			buy.carList = carList;
			buy.moneyInGarage = money;
			LevelButton("Back", 0.25f, 0.9f, "menu");
		});
		Engine.Register("preview", () => {
			Obj("PreviewSceneController").AddComponent<PreviewSceneController>().levels = new[] { "level1", "level2" };
			Label("LevelLabel", 0.5f, 0.6f, "");
			Label("LoadingLabel", 0.5f, 0.4f, "Loading ...");
		});
		Engine.Register("level1", Level);
		Engine.Register("level2", Level);
		Engine.Register("exit", () => {
			UnityAdis unityAds = Obj("UnityAdis").AddComponent<UnityAdis>();
			unityAds.showAdsImmediately = true;
			unityAds.exitFromGameAfterShow = true;
			AdcolonyAdis adcolony = Obj("AdcolonyAdis").AddComponent<AdcolonyAdis>();
			adcolony.showAdcolonyAds = true;
			adcolony.zoneInterstitial = "zone0001";
		});
	}

	private static void Level() {
		GameObject cars = Obj("CarList");
		cars.AddComponent<GameCarList>();
		for (int i = 0; i < 3; i++) {
			GameObject car = Obj("Car" + i, cars, i, 0);
			car.tag = "Player";
			car.AddComponent<Rigidbody>();
			GameObject collider = Obj("CarCollider" + i, car);
			collider.tag = "CarCollider";
			collider.AddComponent<Collider>();
		}
		GameObject startPoint = Obj("StartPoint", null, 5, 0);
		startPoint.transform.rotation = Quaternion.Euler(new Vector3(10, 90, 0));
		Obj("Multipurpose Camera Rig").AddComponent<AutoCam>();
		SetPrivate(Obj("Main Camera").AddComponent<TrackBuildRCamera>(), "target", startPoint.transform);

		GUIController gui = Obj("GUIController").AddComponent<GUIController>();
		Missions missions = Obj("Missions").AddComponent<Missions>();
		missions.guiController = gui;
		GameObject gold = Off(Obj("CheckPoints"));
		gold.AddComponent<CheckPoints>();
		for (int i = 1; i <= 3; i++) {
			GameObject cube = Obj("Gold" + i, gold);
			cube.tag = "Gold";
			cube.AddComponent<CheckCube>();
			cube.AddComponent<MeshRenderer>();
		}
		GameObject race = Off(Obj("Race"));
		Obj("Start", race, 1, 2).AddComponent<StartRace>();
		for (int i = 0; i < 2; i++) {
			Obj("Checkpoint" + i, race).AddComponent<CheckpointTrigger>().id = i;
		}
		Obj("Finish", race).AddComponent<FinishTrigger>().checkpoint = new bool[2];
		missions.mission = new[] {
			new MissionDef { briefPic = new Texture2D(200, 100) { name = "brief_gold" }, briefText = "Find the gold cubes", missionPrefab = gold, awardPerOne = 10, preface = "Gold", showCount = true },
			new MissionDef { briefText = "Win the race", missionPrefab = race, preface = "Race", outTime = 60 }
		};

		gui.pedals = Obj("Pedals").transform;
		Button<Continue>("Pause", 0.75f, 0.9f, gui.pedals.gameObject).gameObject.AddComponent<GUITextResize>();
		gui.menuPause = Obj("MenuPause").transform;
		Button<Continue>("Continue", 0.25f, 0.6f, gui.menuPause.gameObject);
		LevelButton("MainMenu", 0.25f, 0.5f, "menu", gui.menuPause.gameObject);
		gui.menuTimeIsOut = Off(Obj("TimeIsOut")).transform;
		Button<RestartRace>("RestartRace", 0.75f, 0.6f, gui.menuTimeIsOut.gameObject).missions = missions;
		Button<CancelRace>("CancelRace", 0.75f, 0.5f, gui.menuTimeIsOut.gameObject).missions = missions;
		Timer timer = Label("Timer", 0.5f, 0.95f, "").gameObject.AddComponent<Timer>();
		timer.guiController = gui;
		gui.timerT = Off(timer.gameObject).transform;
		Countdown countdown = Label("Countdown", 0.5f, 0.5f, "").gameObject.AddComponent<Countdown>();
		countdown.timer = timer;
		gui.countdown = Off(countdown.gameObject).transform;
		gui.missionStatus = Off(Label("MissionStatus", 0.5f, 0.85f, "").gameObject).transform;
		StartMission startMission = Button<StartMission>("StartMission", 0.25f, 0.4f);
		startMission.missions = missions;
		gui.buttonStartMission = Off(startMission.gameObject).transform;
		gui.buttonFinishT = Button<ButtonFinish>("ButtonFinish", 0.75f, 0.4f).transform;
		GameObject brief = Off(Obj("Brief"));
		gui.brief = brief.transform;
		gui.briefText = Label("BriefText", 0.5f, 0.8f, "", brief);
		GameObject briefPic = Obj("BriefPic", brief, 0.5f, 0.6f);
		gui.briefPic = briefPic.AddComponent<GUITexture>();
		GUIAspectRatioScale scale = briefPic.AddComponent<GUIAspectRatioScale>();
		scale.sizeBy = SizeBy.Width;
		scale.sizePercent = 20;
		Button<BriefOk>("BriefOk", 0.25f, 0.2f, brief).missions = missions;
		Button<BriefCancel>("BriefCancel", 0.75f, 0.2f, brief).missions = missions;
		gui.labelYouWinT = Off(Label("YouWin", 0.5f, 0.7f, "You win !").gameObject).transform;
		gui.labelNewCarT = Off(Label("NewCar", 0.5f, 0.6f, "New car in the garage !").gameObject).transform;
		Obj("Paused").AddComponent<Paused>().guiController = gui;
	}

	private static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	private static GameObject Off(GameObject g) {
		g.SetActive(false);
		return g;
	}

	private static GUIText Label(string name, float x, float y, string text, GameObject parent = null) {
		GUIText label = Obj(name, parent, x, y).AddComponent<GUIText>();
		label.text = text;
		label.fontSize = 40;
		return label;
	}

	private static T Button<T>(string name, float x, float y, GameObject parent = null) where T : Button1, new() {
		return Label(name, x, y, name, parent).gameObject.AddComponent<T>();
	}

	private static LoadLevel LevelButton(string name, float x, float y, string levelName, GameObject parent = null) {
		LoadLevel button = Button<LoadLevel>(name, x, y, parent);
		button.levelName = levelName;
		return button;
	}

	/// <summary>Sets a private [SerializeField] field, as a scene file would.</summary>
	private static void SetPrivate(object component, string field, object value) {
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}
}
