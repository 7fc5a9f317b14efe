using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, then the rules they rest on. Each starts from a reset engine,
/// empty PlayerPrefs and an unpaid billing, and drives the start program's scenes with its commands.
/// </summary>
public class GameTests {
	private readonly StringWriter output = new StringWriter();

	public GameTests() {
		Engine.Reset();
		GoogleIAB.instance = null;
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		PlayerPrefs.DeleteAll();
		Program.RegisterScenes();
		Console.SetOut(output);
	}

	private string Out { get { return output.ToString(); } }

	private static void Run(params string[] commands) {
		foreach (string command in commands) Program.Command(command);
	}

	private static GameObject Find(string name) { return GameObject.Find(name); }

	private static string Text(string name) { return Find(name).guiText.text; }

	/// <summary>Boots to the menu, then loads the scene, with the output so far cleared.</summary>
	private void Open(string scene) {
		Engine.Load("init");
		Run("wait 1.1");
		output.GetStringBuilder().Clear();
		if (scene != "menu") Engine.Load(scene);
	}

	/// <summary>Opens level1 at the given mission and taps through its brief.</summary>
	private void BeginMission(int mission) {
		PlayerPrefs.SetInt("current_mission", mission);
		Open("level1");
		Run("wait 10.1", "tap StartMission", "tap BriefOk");
	}

	private static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 1e-3,
			"expected " + expected.x + "," + expected.y + "," + expected.z + " got " + actual.x + "," + actual.y + "," + actual.z);
	}

	[Fact]
	public void BootLoadsTheMenuOnceBothAdNetworksAreReady() {
		Engine.Load("init");
		Run("wait 0.9");
		Assert.Equal("init", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains("Unity Ads: initialised", Out);
		Assert.Contains("AdColony: configured", Out);
		AdsEnable ads = AdsEnable.Instance;
		GlobalObject global = GlobalObject.Instance;
		Engine.Load("init");
		Assert.Same(ads, AdsEnable.Instance);
		Assert.Same(global, GlobalObject.Instance);
		Assert.Single(Engine.objects, g => g.name == "AdsEnable");
		Assert.Single(Engine.objects, g => g.name == "GlobalObject");
	}

	[Fact]
	public void RemoveAdsTurnsAdsOffForGoodOnlyWhenPaid() {
		Open("menu");
		Run("tap RemoveAds");
		Assert.Contains("Google Play: purchase of remove_ads not paid", Out);
		Assert.False(AdsEnable.Instance.adsDisable);
		Assert.NotNull(Find("RemoveAds"));
		GoogleIAB.Instance().answerPaid = true;
		Run("wait 0.5", "tap RemoveAds");
		Assert.True(AdsEnable.Instance.adsDisable);
		Assert.Null(Find("RemoveAds"));

		Engine.Reset();
		output.GetStringBuilder().Clear();
		Engine.Load("init");
		Run("wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Null(Find("RemoveAds"));
		Assert.DoesNotContain("interstitial", Out);
	}

	[Fact]
	public void MenuButtonsLoadOpenAndShowMoreApps() {
		Open("menu");
		Run("tap GooglePlay");
		Assert.Contains("URL opened: market://details?id=com.example.cargame", Out);
		Run("tap MoreApps");
		Assert.Contains("Unity Ads: ad shows", Out);
		Assert.Contains("Chartboost: more apps page shows", Out);
		Time.timeScale = 0;
		AudioListener.pause = true;
		Run("tap Garage");
		Assert.Equal("garage", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void AdsShowOnSceneStartAndBeforeTheExit() {
		Engine.Load("init");
		Run("wait 1.1");
		Assert.Contains("Chartboost: interstitial shows", Out);
		Run("tap Exit", "wait 0.5");
		Assert.Contains("Unity Ads: ad shows", Out);
		Assert.Contains("AdColony: video ad shows in zone zone0001", Out);
		Assert.False(Application.quitting);
		Run("wait 0.6");
		Assert.True(Application.quitting);

		Engine.Reset();
		output.GetStringBuilder().Clear();
		Engine.Load("init");
		Engine.Load("exit");
		Find("AdcolonyAdis").GetComponent<AdcolonyAdis>().zoneInterstitial = "zone0002";
		Run("wait 0.1");
		Assert.Contains("Chartboost: interstitial shows", Out);
		Assert.DoesNotContain("AdColony: video", Out);
	}

	[Fact]
	public void GarageShowsOneCarAtATimeAndSelectsIt() {
		PlayerPrefs.SetInt("playerCar", 1);
		Open("garage");
		Func<string[]> cars = () => Engine.objects.Where(g => g.GetComponent<CarLocked>()).Select(g => g.name).ToArray();
		Run("wait 0.1");
		Assert.Equal(new[] { "Car0" }, cars());
		Assert.Equal(0, PlayerPrefs.GetInt("playerCar"));
		Run("tap Prev");
		Assert.Equal(new[] { "Car2" }, cars());
		Run("tap Next");
		Assert.Equal(new[] { "Car0" }, cars());
		Run("wait 0.5", "tap Next");
		Assert.Equal(new[] { "Car1" }, cars());
		Assert.NotNull(Find("Padlock"));
		Assert.NotNull(Find("Buy"));
		Assert.NotNull(Find("Price"));
		Assert.Null(Find("Select"));
		Run("wait 0.5", "tap Next");
		Assert.Null(Find("Padlock"));
		Run("tap Select");
		Assert.Equal(2, PlayerPrefs.GetInt("playerCar"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void BuyUnlocksTheExtraCarOnceTheFirstMissionIsDone() {
		Open("garage");
		Run("wait 0.1", "tap Next", "wait 0.1", "tap Buy");
		Assert.Equal("money : 0", Text("Money"));
		Assert.NotNull(Find("Padlock"));

		PlayerPrefs.SetInt("2sQtVhi5L4", 710439);
		Engine.Load("garage");
		Run("wait 0.1");
		Assert.Equal("money : 100000", Text("Money"));
		Run("tap Next", "wait 0.1", "tap Buy");
		Assert.Equal("money : 0", Text("Money"));
		Assert.Null(Find("Padlock"));
		Assert.Null(Find("Buy"));
		Assert.Null(Find("Price"));
		Assert.NotNull(Find("Select"));

		Engine.Load("garage");
		Run("wait 0.1", "tap Next");
		Assert.NotNull(Find("Car1"));
		Assert.NotNull(Find("Select"));
		Assert.Null(Find("Padlock"));
	}

	[Fact]
	public void LevelPutsTheChosenCarAtTheStartWithTheCameraOnIt() {
		PlayerPrefs.SetInt("playerCar", 2);
		Open("level1");
		Run("wait 0.1");
		GameObject car = Find("Car2");
		Assert.Null(Find("Car0"));
		Assert.Null(Find("Car1"));
		Assert.Equal(Find("StartPoint").transform.position, car.transform.position);
		Assert.Same(car.transform, Find("Multipurpose Camera Rig").GetComponent<AutoCam>().target);
	}

	[Fact]
	public void PreviewShowsTheLevelAndLoadsItOnceTheAdIsClosed() {
		Open("menu");
		Run("tap Play", "wait 0.1");
		Assert.Equal("LEVEL 1", Text("LevelLabel"));
		Run("wait 5");
		Assert.Equal("preview", Application.loadedLevelName);
		Run("close-ad", "wait 4.9");
		Assert.Equal("preview", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("level1", Application.loadedLevelName);

		PlayerPrefs.SetInt("playerLevel", 1);
		Engine.Load("preview");
		Run("wait 0.1");
		Assert.Equal("LEVEL 2", Text("LevelLabel"));
		Assert.Equal("Coming Soon ...", Text("LoadingLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerLevel"));
		Run("close-ad", "wait 5.1");
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void StartMissionShowsTheBriefThenStartsOrCancels() {
		Open("level1");
		Run("wait 9.8");
		Assert.Null(Find("StartMission"));
		Run("wait 0.3", "tap StartMission");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Find the gold cubes", Text("BriefText"));
		Assert.Equal("brief_gold", Find("BriefPic").GetComponent<GUITexture>().texture.name);
		Run("tap BriefCancel");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("Brief"));
		Assert.NotNull(Find("StartMission"));
		Run("wait 0.5", "tap StartMission", "tap BriefOk");
		Assert.Equal("Gold 0  / 30", Text("MissionStatus"));
		Assert.NotNull(Find("CheckPoints"));
		Assert.Null(Find("Timer"));
	}

	[Fact]
	public void GoldMissionCountsTheCubesAndCompletes() {
		BeginMission(0);
		GameObject cube = Find("Gold1");
		Quaternion turned = cube.transform.rotation;
		Run("wait 0.1");
		Assert.NotEqual(turned, cube.transform.rotation);
		Run("enter Gold1");
		Assert.True(cube.GetComponent<AudioSource>().isPlaying);
		Assert.False(cube.GetComponent<MeshRenderer>().enabled);
		Assert.Equal("Gold 10  / 30", Text("MissionStatus"));
		Run("wait 0.2");
		Assert.Null(Find("Gold1"));
		Run("enter Gold2", "enter Gold3");
		Assert.NotNull(Find("YouWin"));
		Assert.Equal(1, PlayerPrefs.GetInt("current_mission"));
		Assert.Equal(710439, PlayerPrefs.GetInt("2sQtVhi5L4"));
		Run("wait 5.1");
		Assert.Null(Find("YouWin"));
		Assert.Null(Find("StartMission"));
		Run("wait 5");
		Assert.NotNull(Find("StartMission"));
	}

	[Fact]
	public void RaceCountsDownAndAWinLeadsToTheNextLevel() {
		BeginMission(1);
		Rigidbody car = Find("Car0").rigidbody;
		Assert.Equal(Find("Start").transform.position, car.transform.position);
		Assert.True(car.isKinematic);
		string[] counts = { "4", "3", "2", "1" };
		foreach (string count in counts) {
			Run(count == "4" ? "wait 0.1" : "wait 1");
			Assert.Equal(count, Text("Countdown"));
		}
		Run("wait 0.5");
		Assert.Equal("GO !!!", Text("Countdown"));
		Assert.False(car.isKinematic);
		Run("wait 1");
		Assert.StartsWith("Time: 58.9", Text("Timer"));
		Run("enter Checkpoint1", "enter Checkpoint0", "enter Finish");
		Assert.False(Find("ButtonFinish").guiText.enabled);
		Run("enter Checkpoint1", "enter Finish");
		Assert.True(Find("ButtonFinish").guiText.enabled);
		Assert.Equal("Next Level", Text("ButtonFinish"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
		string time = Text("Timer");
		Run("wait 1");
		Assert.Equal(time, Text("Timer"));
		Run("tap ButtonFinish", "wait 0.1", "close-ad", "wait 5.1");
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void ARaceAfterATimedMissionCountsItsOwnTime() {
		Open("level1");
		Find("Missions").GetComponent<Missions>().mission[0].outTime = 30;
		Run("wait 10.1", "tap StartMission", "tap BriefOk", "enter Gold1", "enter Gold2", "enter Gold3");
		Run("wait 10", "tap StartMission", "tap BriefOk", "wait 4.6");
		Assert.StartsWith("Time: 58.9", Text("Timer"));
	}

	[Fact]
	public void TimeOutFreezesTheRaceUntilRestartOrCancel() {
		BeginMission(1);
		Run("wait 63.6");
		Assert.Equal("Time is out ", Text("Timer"));
		Assert.NotNull(Find("TimeIsOut"));
		Assert.Equal(0, Time.timeScale);
		Run("tap RestartRace", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("TimeIsOut"));
		Assert.Equal("Time: 60.00", Text("Timer"));
		Assert.Equal("4", Text("Countdown"));
		Run("wait 63.6", "tap CancelRace");
		Assert.Null(Find("TimeIsOut"));
		Assert.Null(Find("Race"));
		Run("wait 9.9");
		Assert.Null(Find("StartMission"));
		Run("wait 0.2");
		Assert.NotNull(Find("StartMission"));
	}

	[Fact]
	public void PauseStopsTheGameAndHidesTheStartButton() {
		Open("level1");
		Run("wait 10.1", "key escape", "wait 0.2");
		Assert.Equal(1, Time.timeScale);
		Run("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.NotNull(Find("Continue"));
		Assert.Null(Find("Pedals"));
		Assert.Null(Find("StartMission"));
		Assert.Contains("Chartboost: interstitial shows", Out);
		Run("tap Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Null(Find("Continue"));
		Assert.NotNull(Find("StartMission"));
		Run("tap Pause", "wait 0.3");
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TappedButtonClicksShrinksAndTurnsRedForClickDelay() {
		Open("menu");
		GUIText text = Find("GooglePlay").guiText;
		Run("tap GooglePlay");
		Assert.True(text.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(38, text.fontSize);
		Assert.Equal(new Color(255, 0, 0), text.color);
		Run("tap GooglePlay", "wait 0.5");
		Assert.Equal(40, text.fontSize);
		Assert.Equal(new Color(1, 1, 1), text.color);
		Engine.Touch(new Vector2(1, 1));
		Assert.Equal(40, text.fontSize);
		Assert.Single(Out.Split('\n'), l => l.StartsWith("URL opened"));
	}

	[Fact]
	public void ButtonHideKeepsTheTextHiddenForHideTime() {
		Open("menu");
		Assert.False(Find("Play").guiText.enabled);
		Run("wait 0.85");
		Assert.False(Find("Play").guiText.enabled);
		Run("wait 0.1");
		Assert.True(Find("Play").guiText.enabled);
	}

	[Fact]
	public void GuiFitsTheScreen() {
		Open("menu");
		Screen.height = 960;
		Engine.Load("level1");
		Assert.Equal(80, Find("Pause").guiText.fontSize);
		Run("wait 10.1", "tap StartMission", "wait 0.1");
		Vector3 scale = Find("BriefPic").transform.localScale;
		Assert.Equal(0.2f, scale.x, 3);
		Assert.Equal(0.1f * 800 / 960, scale.y, 3);
	}

	[Fact]
	public void TrackCameraSitsBehindAndAboveItsTarget() {
		Open("level1");
		Run("wait 0.1");
		Transform target = Find("StartPoint").transform;
		Transform camera = Find("Main Camera").transform;
		Near(new Vector3(0.916f, 2.751f, 0), camera.position);
		Vector3 look = target.position - camera.position;
		Near(look * (1 / (float)Math.Sqrt(4.5 * 4.5 + 2 * 2)), camera.forward);
	}

	[Fact]
	public void AdsOffSkipsEveryAd() {
		PlayerPrefs.SetInt("playerLose", 196782);
		Engine.Load("init");
		Run("wait 0.1", "tap MoreApps");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Null(Find("RemoveAds"));
		Assert.Contains("Chartboost: more apps page shows", Out);
		Engine.Load("level1");
		Run("key escape", "wait 0.3");
		Assert.Equal(0, Time.timeScale);
		Run("tap MainMenu", "wait 0.1", "tap Play", "wait 5.1");
		Assert.Equal("level1", Application.loadedLevelName);
		Engine.Load("exit");
		Run("wait 0.1");
		Assert.True(Application.quitting);
		Assert.DoesNotContain("Unity Ads", Out);
		Assert.DoesNotContain("AdColony", Out);
		Assert.DoesNotContain("interstitial", Out);
	}

	[Fact]
	public void BootWaitsForAnAdNetworkThatIsNotSetUp() {
		Engine.Load("init");
		Find("UnityAdis").GetComponent<UnityAdis>().initUnityAds = false;
		Run("wait 4.9");
		Assert.Equal("init", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains("Warning: Some of Ads fail on load", Out);
	}

	[Fact]
	public void ExtraCarNeedsTheBoughtCode() {
		Open("menu");
		PlayerPrefs.SetInt("playerCar", 1);
		PlayerPrefs.SetInt("2sQtVhi5L4", 710439);
		Engine.Load("level1");
		Run("wait 0.1");
		Assert.NotNull(Find("Car0"));
		Assert.Null(Find("Car1"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerCar"));

		PlayerPrefs.SetInt("playerCar", 1);
		PlayerPrefs.SetInt("2sQtVhi5L4", 404838);
		Engine.Load("level1");
		Run("wait 0.1");
		Assert.NotNull(Find("Car1"));
		Engine.Load("garage");
		Run("wait 0.1");
		Assert.Equal("money : 0", Text("Money"));
		Assert.NotNull(Find("Car1"));
		Assert.NotNull(Find("Select"));
	}

	[Fact]
	public void HarmlessMistakesOnlyWarn() {
		Open("menu");
		Find("Garage").GetComponent<LoadLevel>().levelName = "";
		Find("GooglePlay").GetComponent<GoGooglePlay>().googlePlayLink = "";
		Run("tap Garage", "tap GooglePlay", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Contains("Warning: Level Scene not setup", Out);
		Assert.Contains("Warning: Google Play Link is not define", Out);
		Engine.Load("garage");
		UnityEngine.Object.DestroyImmediate(Find("Padlock"));
		Run("wait 0.1", "tap Select");
		Assert.Contains("Warning: GameObject Padlock not found. This is NO GOOD !", Out);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.DoesNotContain("Error", Out);
	}

	[Fact]
	public void NoStartButtonAfterTheLastMission() {
		PlayerPrefs.SetInt("current_mission", 2);
		Open("level1");
		Run("wait 10.1");
		Assert.Null(Find("StartMission"));
	}

	[Fact]
	public void FinishWithNoTimeLeftAsksForARestart() {
		BeginMission(1);
		Run("wait 3.6", "enter Checkpoint0", "enter Checkpoint1", "wait 61");
		FinishTrigger finish = Find("Finish").GetComponent<FinishTrigger>();
		finish.SetCheckPointState(-1);
		finish.SetCheckPointState(2);
		Run("tap RestartRace", "enter Finish");
		Assert.Equal("Restart Level", Text("ButtonFinish"));
		Assert.Null(Find("Continue"));
		Run("wait 1.3");
		Assert.NotNull(Find("Continue"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("playerLevel"));
	}
}
