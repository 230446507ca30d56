/*
 * Each test starts from the fresh launch that GameTest's constructor makes and drives it with text
 * commands through Run. It then checks scene names, objects found by name, Settings fields and the
 * captured error stream, where the game's movie and audio lines are written. WaitUntilRest steps
 * the loop until the countdown's rest reaches a chosen second, which is how tests reach scheduled
 * clips, freezes and the bonus.
 */
using System;
using UnityEngine;
using Xunit;

// One short test a job, through the game as the example joins it.
public class JobTests : GameTest {

	[Fact]
	public void StartButtonOpensCheck ()
	{
		Run("click StartButton");
		Assert.Equal("Check", Application.loadedLevelName);
	}

	[Fact]
	public void CheckPlaysTheIntroOnlyAtTheFirstLaunch ()
	{
		// With preferences cleared this counts as a first launch, so the intro plays and
		// "checking" shows before "skip". The second half relaunches without clearing them, and
		// only log text written after the saved length is searched for a movie.
		PlayerPrefs.DeleteAll();
		Run("click StartButton", "wait 0.02");
		Assert.NotNull(GameObject.Find("checking"));
		Assert.Null(GameObject.Find("skip"));
		Assert.Contains("Movie: intro.mp4", log.ToString());
		Run("wait 0.1");
		Assert.Equal("Check", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("skip"));

		PlayerLoop.LoadFirstScene();
		int logged = log.ToString().Length;
		Run("click StartButton", "wait 0.5");
		Assert.NotNull(GameObject.Find("skip"));
		Assert.Null(GameObject.Find("checking"));
		Assert.DoesNotContain("Movie:", log.ToString().Substring(logged));
	}

	[Fact]
	public void SkipAndPlayOpenCheckWhileNotActivated ()
	{
		PlayerPrefs.SetInt("FirstTime", 1);
		Run("load Check", "wait 0.02");
		GameObject skip = GameObject.Find("skip");
		Run("click skip", "wait 0.02");
		Assert.False(skip);
		Assert.Equal("Check", Application.loadedLevelName);

		Run("load Main", "click PlayButton", "wait 0.1");
		Assert.Contains("Movie: intro.mp4", log.ToString());
		Assert.Equal("Check", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonOpensItsScene ()
	{
		Run("load Main", "click PlayersButton");
		Assert.Equal("Players", Application.loadedLevelName);
	}

	[Fact]
	public void PlayerButtonSetsPlayersAndCountdown ()
	{
		Run("load Players", "click NoPlayers");
		Assert.Equal("Players", Application.loadedLevelName);
		// NoPlayers keeps the scene and sets zero players; TwoPlayers also sets a 900-second
		// countdown and moves on to Setting.
		Assert.Equal(0, settings.playerNumber);
		Run("click TwoPlayers");
		Assert.Equal(2, settings.playerNumber);
		Assert.Equal(900, settings.countDownSeconds);
		Assert.Equal("Setting", Application.loadedLevelName);
	}

	[Fact]
	public void CronoSettingStepsFiveMinutesWithinItsBounds ()
	{
		// From the 600-second start of a fresh launch, Decrement stays at 10:00, five Increments
		// stop at 30:00 instead of 35:00, and one Decrement then gives 25:00, which also sets
		// timerTime to 1500.
		Run("load Setting", "click Decrement");
		Assert.Equal("10:00", Text("CountDownSetting"));
		for (int i = 0; i < 5; i++) Run("click Increment");
		Assert.Equal("30:00", Text("CountDownSetting"));
		Assert.Equal(1800, settings.countDownSeconds);
		Run("click Decrement");
		Assert.Equal("25:00", Text("CountDownSetting"));
		Assert.Equal(1500, settings.timerTime);
	}

	[Fact]
	public void LoadingFillsTheBarThenStartsTheGame ()
	{
		Run("load Loading", "wait 1");
		ProgressBar bar = (ProgressBar) GameObject.Find("LoadingBar").GetComponent(typeof(ProgressBar));
		// After one second the bar is part way; after four, Crono holds both trackers, the enabled
		// AR camera, its button and the frost, and the loading objects are gone.
		Assert.InRange(bar.renderer.material.GetFloat("_Progress"), 0.2f, 0.99f);
		Run("wait 3");
		Assert.Equal("Crono", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Tracker1"));
		Assert.NotNull(GameObject.Find("Tracker2"));
		Assert.True(GameObject.Find("ARCamera").camera.enabled);
		Assert.NotNull(GameObject.Find("ARButton"));
		Assert.NotNull(GameObject.Find("Frozen"));
		Assert.Null(GameObject.Find("Loading"));
		Assert.Null(GameObject.Find("LoadingBar"));
	}

	[Fact]
	public void CountdownEndsWithTheLoseMovieAndAReset ()
	{
		Run("load Loading", "wait 4");
		// Four seconds after Loading the countdown shows 09:5x; run-out past zero goes through
		// Video, which plays the lose movie and returns to Main with the text cleared and the
		// countdown at 600.
		Assert.Matches("^09:5[0-9]$", Text("CountDown"));
		WaitUntilRest(1);
		Run("wait 1.02");
		Assert.Equal("Video", Application.loadedLevelName);
		Run("wait 0.5");
		Assert.Contains("Movie: lose.mp4", log.ToString());
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal("", settings.textTime);
		Assert.Equal(600, settings.countDownSeconds);
	}

	[Fact]
	public void PauseButtonHoldsAndResumesTheCountdown ()
	{
		Run("load Loading", "wait 4", "click PauseButton", "wait 2");
		string held = Text("CountDown");
		Assert.NotNull(GameObject.Find("PausePlane"));
		// While held, the button shows its Play material and PausePlane is present; the text must
		// not move in three more seconds.
		Assert.Equal("Play", GameObject.Find("PauseButton").renderer.material.name);
		Run("wait 3");
		Assert.Equal(held, Text("CountDown"));
		Run("click PauseButton", "wait 2");
		Assert.Null(GameObject.Find("PausePlane"));
		Assert.Equal("Pause", GameObject.Find("PauseButton").renderer.material.name);
		Assert.NotEqual(held, Text("CountDown"));
	}

	[Fact]
	public void VoiceClipShowsItsPlaneAndStrobesTheIceWorld ()
	{
		Run("load Loading", "wait 4");
		UnityScript.Lang.Array times = (UnityScript.Lang.Array) Field(settings, "audioToStartTime");
		// The rest counts down, so the larger of the first two clip times is reached first.
		WaitUntilRest(Math.Max((int) times[0], (int) times[1]));
		Run("wait 0.04");
		AudioSource source = (AudioSource) GameObject.Find("Settings").GetComponent(typeof(AudioSource));
		Assert.True(source.isPlaying);
		AudioRandom voices = (AudioRandom) GameObject.Find("Settings").GetComponent(typeof(AudioRandom));
		AudioPlane plane = (AudioPlane) GameObject.Find("AudioRandom").GetComponent(typeof(AudioPlane));
		// The plane's material depends on whether the playing clip is one of the positive clips.
		Material shown = Array.IndexOf(voices.positiveAudioClip, source.clip) >= 0 ? plane.buonoMaterial : plane.cattivoMaterial;
		Assert.Same(shown, GameObject.Find("AudioPlane").renderer.material);
		Renderer ice = GameObject.Find("IceWorld").renderer;
		bool b_wasOff = false;
		// Across 50 frames the ice renderer must be off at least once; after the clip it stays on
		// and Heart sits at (512, 300, 0).
		for (int i = 0; i < 50; i++) { b_wasOff |= !ice.enabled; PlayerLoop.Step(); }
		Assert.True(b_wasOff);
		Run("wait 4");
		Assert.False(source.isPlaying);
		Assert.Null(GameObject.Find("AudioPlane"));
		Assert.True(ice.enabled);
		Assert.Equal(new Vector3(512, 300, 0), GameObject.Find("Heart").transform.position);
	}

	[Fact]
	public void FrostShowsAtAFreezeTimeAndHidesAfter ()
	{
		StartGame("ThreePlayers", 2);
		UnityScript.Lang.Array freezes = (UnityScript.Lang.Array) Field(settings, "eventToStartTime");
		int first = (int) freezes[0];
		for (int i = 1; i < freezes.length; i++) first = Math.Max(first, (int) freezes[i]);
		Renderer frost = GameObject.Find("Frozen").renderer;
		Assert.False(frost.enabled);
		WaitUntilRest(first);
		Run("wait 0.02");
		Assert.True(frost.enabled);
		Run("wait 6");
		Assert.False(frost.enabled);
	}

	[Fact]
	public void SnowflakeFallsAtTheBonusTimeAndPlaysWhenClicked ()
	{
		StartGame("ThreePlayers", 1);
		// One second below the bonus time the flake must be visible and below y 768; clicking it
		// swaps it for SnowFlakePlane, logs its clip and hides the plane within 3.5 seconds.
		WaitUntilRest((int) Field(settings, "snowFlakeBonus") - 1);
		GameObject falling = GameObject.Find("SnowFlakes");
		Assert.True(falling.renderer.isVisible);
		Assert.True(GameObject.Find("SnowFlake").transform.position.y < 768);
		Run("click SnowFlake");
		Assert.Null(GameObject.Find("SnowFlakes"));
		Assert.NotNull(GameObject.Find("SnowFlakePlane"));
		Assert.Contains("Audio: SnowFlake plays snowflake", log.ToString());
		Run("wait 3.5");
		Assert.Null(GameObject.Find("SnowFlakePlane"));

		// A 30-minute game whose length has no freeze setting has no time for the bonus.
		PlayerLoop.LoadFirstScene();
		settings.frozenRandomSetting[1].timeElementInSec = 2100;
		StartGame("ThreePlayers", 2);
		Assert.False((bool) Field(settings, "b_isBonusInGame"));
	}

	[Fact]
	public void ARButtonSitsAtTheBottomAndOpensWin ()
	{
		Run("load Loading", "wait 4");
		GameObject arCamera = GameObject.Find("ARCamera");
		// The button and its check marker share one position; clicking it turns the AR camera off
		// and loads Win.
		Assert.Equal(new Vector3(512, 96, 1.3f), GameObject.Find("ARButton").transform.position);
		Assert.Equal(new Vector3(512, 96, 1.3f), GameObject.Find("ARCheck").transform.position);
		Run("click ARButton");
		Assert.False(arCamera.activeSelf);
		Assert.Equal("Win", Application.loadedLevelName);
	}

	[Fact]
	public void WinHoldsTheCountdownThenPlaysTheWinMovie ()
	{
		Run("load Loading", "wait 4", "click ARButton", "wait 0.1");
		// Win holds the time text for three seconds; WinButton lets it change again, plays the win
		// movie and returns to Main.
		string held = settings.textTime;
		Run("wait 3");
		Assert.Equal(held, settings.textTime);
		Run("click WinButton", "wait 2");
		Assert.NotEqual(held, settings.textTime);
		Assert.Contains("Movie: win.mp4", log.ToString());
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void VideoWithNothingQueuedStays ()
	{
		Run("load Video", "wait 1");
		Assert.Equal("Video", Application.loadedLevelName);
		Assert.DoesNotContain("Movie:", log.ToString());
	}

	[Fact]
	public void ScaleSampleReachesItsScaleAndPlaysItsClipOnce ()
	{
		Run("load Main", "wait 0.9");
		Transform logo = GameObject.Find("Logo").transform;
		// At 0.9 seconds the logo is between its start and 1.5 and has not played its clip; three
		// seconds later it is exactly 1.5.
		Assert.InRange(logo.localScale.x, 1.01f, 1.49f);
		Assert.DoesNotContain("plays logo", log.ToString());
		Run("wait 3");
		Assert.Equal(1.5f, logo.localScale.x);
		// Splitting on the audio line gives two parts only when it was logged exactly once.
		Assert.Equal(2, log.ToString().Split("Audio: Logo plays logo").Length);
	}
}
