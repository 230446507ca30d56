// The game's scenes as the scene files would hold them: the objects, the scripts on them and their
// inspector values. Positions are screen pixels (1024 x 768). Art is a blank placeholder: a renderer
// with a named material; clips are named and a few seconds long; movies are file names.
using UnityEngine;

/// <summary>
/// Each builder below makes one scene's objects from nothing, because PlayerLoop.Load destroys
/// every object that DontDestroyOnLoad did not keep before it calls the builder. Objects are wired
/// to each other by direct reference and to scenes by name.
/// </summary>
public static class Scenes {

	/// <summary>
	/// PlayerLoop.LoadFirstScene loads the first name registered, so "Start" must stay first.
	/// Registering a name again swaps its builder but keeps its place. Every scene string assigned
	/// below must be one of these names, or PlayerLoop.Load logs an error and leaves the current
	/// scene up.
	/// </summary>
	public static void Register ()
	{
		PlayerLoop.RegisterScene("Start", StartScene);
		PlayerLoop.RegisterScene("Check", CheckScene);
		PlayerLoop.RegisterScene("Main", MainScene);
		PlayerLoop.RegisterScene("Players", PlayersScene);
		PlayerLoop.RegisterScene("Setting", SettingScene);
		PlayerLoop.RegisterScene("Loading", LoadingScene);
		PlayerLoop.RegisterScene("Crono", CronoScene);
		PlayerLoop.RegisterScene("Win", WinScene);
		PlayerLoop.RegisterScene("Video", VideoScene);
	}

	// An object at a screen point; a material gives it a renderer, a button gets a collider too.
	static GameObject Make (string name, float x, float y, float size, string material, bool b_isButton = false, GameObject parent = null)
	{
		// The constructor adds the object to PlayerLoop.objects, so from this line on it is live,
		// findable and stepped.
		GameObject go = new GameObject(name);
		// A child counts as inactive while its parent is inactive, and it is destroyed along with
		// the parent.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		// Scale doubles as the click box, because Physics.Raycast hits within position ± scale/2.
		// A button of size 100 at (512, 384) takes clicks from x 462 to 562 and from y 334 to 434.
		// Every object here is made at z 0, so where boxes overlap, the one made first wins.
		go.transform.localScale = new Vector3(size, size, 1);
		// Without a material there is no renderer: scripts that read renderer get null, and the
		// show command prints no material.
		if (material != null) ((Renderer) go.AddComponent(typeof(MeshRenderer))).material = new Material(material);
		// Only objects with a collider can be hit, so only they receive OnMouseDown. A click
		// command aims at the object's position, which is the centre of its box.
		if (b_isButton) go.AddComponent(typeof(Collider));
		return go;
	}

	static AudioClip Clip (string name, float seconds)
	{
		// This is mono at 44100 Hz, so the clip's length comes back as the seconds asked: 0.5 s
		// gives 22050 samples, and 22050 / 44100 = 0.5.
		return AudioClip.Create(name, (int) (seconds * 44100), 1, 44100, false, false);
	}

	static void StartScene ()
	{
		GameObject settingsObject = Make("Settings", 0, 0, 1, null);
		Settings settings = (Settings) settingsObject.AddComponent(typeof(Settings));
		settings.VideoSetting = new Videos[] { new Videos(), new Videos() };
		settings.VideoSetting[0].videoType = VideoType.lose;
		settings.VideoSetting[0].videoName = "lose.mp4";
		settings.VideoSetting[0].startAtEndScene = "Crono";
		settings.VideoSetting[0].moveToScene = "Main";
		settings.VideoSetting[1].videoType = VideoType.win;
		settings.VideoSetting[1].videoName = "win.mp4";
		settings.VideoSetting[1].startAtEndScene = "Win";
		settings.VideoSetting[1].moveToScene = "Main";
		// The loop fills the array that Settings already holds, so the count of entries comes from
		// Settings. Entry i gets 600 + 300 * i seconds and 2 + i clips: 600 s with 2, then 900 s
		// with 3.
		for (int i = 0; i < settings.audioRandomSetting.Length; i++)
		{
			settings.audioRandomSetting[i] = new AudioRandomSetting();
			settings.audioRandomSetting[i].timeElementInSec = 600 + 300 * i;
			settings.audioRandomSetting[i].numberOfAudio = 2 + i;
		}
		// This follows the same pattern from 1500 s: 1500 s with 2 freezes, then 1800 s with 3.
		for (int i = 0; i < settings.frozenRandomSetting.Length; i++)
		{
			settings.frozenRandomSetting[i] = new FrozenRandomSetting();
			settings.frozenRandomSetting[i].timeElementInSec = 1500 + 300 * i;
			settings.frozenRandomSetting[i].numberOfFreeze = 2 + i;
		}
		settings.countDownSeconds = 600;
		settings.countDownColor = new Color(0.2f, 0.6f, 1f);
		settings.countDownSize = 120;
		settings.videoIndex = -1;
		AudioRandom audioRandom = (AudioRandom) settingsObject.AddComponent(typeof(AudioRandom));
		audioRandom.positiveAudioClip = new AudioClip[] { Clip("bravo", 3), Clip("evviva", 4) };
		audioRandom.negativeAudioClip = new AudioClip[] { Clip("ahi", 3), Clip("oh-no", 4) };

		// The collider from Make is what lets PlayerLoop send OnMouseDown to StartButton when a
		// click lands in its box.
		StartButton start = (StartButton) Make("StartButton", 512, 384, 100, "Start", true).AddComponent(typeof(StartButton));
		start.scene = "Check";
		start.ButtonAudioName = Clip("click", 0.5f);
	}

	static void CheckScene ()
	{
		Check check = (Check) Make("Check", 0, 0, 1, null).AddComponent(typeof(Check));
		check.checking = Make("checking", 512, 384, 300, "Checking");
		check.skip = Make("skip", 512, 150, 100, "Skip", true);
		check.afterVideoScene = "Check";
		check.introVideo = "intro.mp4";
		// SkipButton goes on the skip object itself, the one with the collider, so clicks on skip
		// reach it.
		SkipButton skip = (SkipButton) check.skip.AddComponent(typeof(SkipButton));
		skip.MainScene = "Main";
		skip.CheckScene = "Check";
		skip.ButtonAudioName = Clip("click", 0.5f);
	}

	static void MainScene ()
	{
		Make("MainReset", 0, 0, 1, null).AddComponent(typeof(MainReset));
		PlayButton play = (PlayButton) Make("PlayButton", 512, 300, 100, "Play", true).AddComponent(typeof(PlayButton));
		play.introVideo = "intro.mp4";
		play.MainScene = "Main";
		play.CheckScene = "Check";
		play.ButtonAudioName = Clip("click", 0.5f);
		// The plain Button class also serves the Go button of the Setting scene; in both places
		// only the next scene is named.
		Button players = (Button) Make("PlayersButton", 512, 150, 100, "Players", true).AddComponent(typeof(Button));
		players.scene = "Players";
		players.ButtonAudioName = Clip("click", 0.5f);

		// Logo and SmallLogo have no collider, so clicks pass through them.
		ScaleSample logo = (ScaleSample) Make("Logo", 300, 600, 1, "Logo").AddComponent(typeof(ScaleSample));
		logo.axisXValue = 1.5f;
		logo.axisYValue = 1.5f;
		logo.axisZValue = 1;
		logo.easyType = iTween.EaseType.easeOutQuad;
		logo.loopType = iTween.LoopType.none;
		logo.delayValue = 0.5f;
		logo.timeValue = 2;
		logo.audioc = Clip("logo", 2);
		logo.audioVolume = 0.8f;
		logo.audioPitch = 1;
		logo.audioDelay = 1;
		ScaleSample smallLogo = (ScaleSample) Make("SmallLogo", 724, 600, 1, "SmallLogo").AddComponent(typeof(ScaleSample));
		smallLogo.axisXValue = 1.2f;
		smallLogo.axisYValue = 1.2f;
		smallLogo.axisZValue = 1;
		smallLogo.easyType = iTween.EaseType.linear;
		smallLogo.loopType = iTween.LoopType.pingPong;
		smallLogo.timeValue = 1;
	}

	static void PlayersScene ()
	{
		Make("Camera", 512, 384, 1, null).AddComponent(typeof(Camera));
		PlayerSetting setting = (PlayerSetting) Make("PlayerSetting", 0, 0, 1, null).AddComponent(typeof(PlayerSetting));
		setting.scene = "Setting";
		setting.ButtonAudioName = Clip("click", 0.5f);
		// The two arrays pair up by index and must have the same length. Buttons stand at x 200,
		// 400, 600 and 800. Each gets 300 + 300 * count seconds: 600, 900 and 1200 s for one to
		// three players, and 300 s for none.
		string[] names = { "OnePlayer", "TwoPlayers", "ThreePlayers", "NoPlayers" };
		int[] counts = { 1, 2, 3, 0 };
		setting.player = new Player[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			setting.player[i] = new Player();
			setting.player[i].button = Make(names[i], 200 + 200 * i, 384, 100, names[i], true);
			setting.player[i].playerNumber = counts[i];
			setting.player[i].timeForPlayers = 300 + 300 * counts[i];
		}
	}

	static void SettingScene ()
	{
		Make("Camera", 512, 384, 1, null).AddComponent(typeof(Camera));
		// The TextMesh sits on the same object as CronoSetting, and the show command prints its
		// text.
		GameObject countDown = Make("CountDownSetting", 512, 500, 100, "CountDownText");
		countDown.AddComponent(typeof(TextMesh));
		CronoSetting crono = (CronoSetting) countDown.AddComponent(typeof(CronoSetting));
		// ButtonIncrement and ButtonDecrement must already exist on CronoSetting, since only their
		// fields are set here. The two buttons stand 188 pixels either side of the count at x 512.
		crono.ButtonIncrement.button = Make("Increment", 700, 500, 100, "Up", true);
		crono.ButtonIncrement.mode = Mode.increment;
		crono.ButtonDecrement.button = Make("Decrement", 324, 500, 100, "Down", true);
		crono.ButtonDecrement.mode = Mode.decrease;
		crono.MinCountDownInSec = 600;
		crono.MaxCountDownInSec = 1800;
		crono.ButtonAudioName = Clip("click", 0.5f);
		Button go = (Button) Make("GoButton", 512, 150, 100, "Go", true).AddComponent(typeof(Button));
		go.scene = "Loading";
		go.ButtonAudioName = Clip("click", 0.5f);
	}

	static void LoadingScene ()
	{
		GameObject loadingObject = Make("Loading", 0, 0, 1, null);
		Loading loading = (Loading) loadingObject.AddComponent(typeof(Loading));
		// loadingScene names this very scene, and levelName names the one loaded after it.
		loading.loadingScene = "Loading";
		loading.levelName = "Crono";
		// LoadingBar is a child of the Loading object, so it moves with it, goes inactive with it
		// and is destroyed with it.
		Make("LoadingBar", 512, 384, 400, "ProgressBar", false, loadingObject).AddComponent(typeof(ProgressBar));
	}

	static void CronoScene ()
	{
		GameObject arCamera = Make("ARCamera", 512, 384, 1, null);
		arCamera.AddComponent(typeof(Camera));
		arCamera.camera.enabled = false;
		Make("Frozen", 512, 384, 1024, "Frost", false, arCamera).AddComponent(typeof(Frozen));
		// Frozen, the AR camera's child, goes inactive with it. PlayerLoop therefore gives Frozen
		// no Awake or Start until the camera object is activated.
		arCamera.SetActive(false);
		// With the AR camera inactive, ButtonCamera is the only camera Camera.main can find when
		// the scene loads.
		GameObject buttonCamera = Make("ButtonCamera", 0, 0, 1, null);
		buttonCamera.AddComponent(typeof(Camera));
		GameObject arButtonObject = Make("ARButton", 0, 0, 100, "ARButton", true);
		ARButton arButton = (ARButton) arButtonObject.AddComponent(typeof(ARButton));
		arButton.ButtonCamera = buttonCamera;
		arButton.scene = "Win";
		arButton.ButtonAudioName = Clip("click", 0.5f);
		// While ARButton is inactive, neither GameObject.Find nor Physics.Raycast sees it, so
		// "click ARButton" reports that no such object is active.
		arButtonObject.SetActive(false);
		ARCheck arCheck = (ARCheck) Make("ARCheck", 0, 0, 100, "ARCheck").AddComponent(typeof(ARCheck));
		arCheck.ButtonCamera = buttonCamera;
		ARGameObject card = (ARGameObject) Make("ARCard", 512, 384, 1, null).AddComponent(typeof(ARGameObject));
		card.ARTracker = new GameObject[] { Make("Tracker1", 300, 384, 1, null), Make("Tracker2", 724, 384, 1, null) };
		foreach (GameObject tracker in card.ARTracker) tracker.SetActive(false);
		card.ARCamera = arCamera;
		card.ARLight = Make("ARLight", 512, 768, 1, null);
		// ARGameObject gets the camera, light and button by reference, so it can reach them while
		// they are inactive, which GameObject.Find cannot.
		card.ARButton = arButtonObject;

		GameObject countDown = Make("CountDown", 512, 700, 100, "CountDownText");
		countDown.AddComponent(typeof(TextMesh));
		countDown.AddComponent(typeof(CountDown));
		// The pause button, size 80 at (950, 700), takes clicks from x 910 to 990 and from y 660
		// to 740. PausePlane starts hidden.
		PauseButton pause = (PauseButton) Make("PauseButton", 950, 700, 80, "Pause", true).AddComponent(typeof(PauseButton));
		pause.startMaterial = new Material("Play");
		pause.PlanePause = Make("PausePlane", 512, 384, 600, "PausePlane");
		pause.PlanePause.SetActive(false);
		pause.ButtonAudioName = Clip("click", 0.5f);

		AudioPlane audioPlane = (AudioPlane) Make("AudioRandom", 0, 0, 1, null).AddComponent(typeof(AudioPlane));
		audioPlane.buonoMaterial = new Material("Buono");
		audioPlane.cattivoMaterial = new Material("Cattivo");
		audioPlane.heart = Make("Heart", 512, 300, 50, "Heart");
		audioPlane.iceWorld = Make("IceWorld", 512, 450, 200, "IceWorld");
		// FlareControl toggles renderer.enabled and then restores it, so IceWorld needs the
		// renderer that its material gives it.
		audioPlane.iceWorld.AddComponent(typeof(FlareControl));
		audioPlane.heartZTranslation = 0.5f;
		audioPlane.audioPlane = Make("AudioPlane", 512, 384, 600, "AudioPlane");
		audioPlane.audioPlane.SetActive(false);
		// PlaneBlack covers the whole screen and stays active, but it has no collider, so clicks
		// still reach the buttons in its area.
		audioPlane.planeBlack = Make("PlaneBlack", 512, 384, 1024, "Black");

		// SnowFlake is a button with no material and so no renderer. It starts at y 800, above the
		// 768-pixel screen. SnowFlakes is its child, so moving SnowFlake moves the flakes along by
		// the same offset.
		GameObject snowObject = Make("SnowFlake", 512, 800, 80, null, true);
		Snowflake snowflake = (Snowflake) snowObject.AddComponent(typeof(Snowflake));
		snowflake.velocity = 150;
		snowflake.snowFlakes = Make("SnowFlakes", 512, 800, 80, "SnowFlakes", false, snowObject);
		snowflake.snowFlakes.SetActive(false);
		snowflake.snowFlakesPlane = Make("SnowFlakePlane", 512, 384, 600, "SnowFlakePlane");
		snowflake.snowFlakesPlane.SetActive(false);
		snowflake.SnowFlakeClip = Clip("snowflake", 3);
	}

	static void WinScene ()
	{
		WinButton win = (WinButton) Make("WinButton", 512, 384, 100, "Win", true).AddComponent(typeof(WinButton));
		win.scene = "Video";
		win.ButtonAudioName = Clip("click", 0.5f);
	}

	static void VideoScene ()
	{
		Make("Video", 0, 0, 1, null).AddComponent(typeof(ExternalVideo));
	}
}
