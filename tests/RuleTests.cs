/*
 * Calls Settings' scheduling and timer methods directly and drives ProgressBar and Snowflake
 * through their fields, pinning the rules the job tests rest on; Times builds the UnityScript
 * array that checkSpaceForEvent takes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on and that can break unseen.
public class RuleTests : GameTest {

	static UnityScript.Lang.Array Times (params int[] values)
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		foreach (int value in values) array.Add(value);
		return array;
	}

	[Fact]
	public void FreezeTimesFallInsideGapsOver140Seconds ()
	{
		settings.timerTime = 1500;
		// Gaps: 200, 140, 300, 200, 200; the 140 one is too narrow.
		UnityScript.Lang.Array audio = Times(100, 300, 440, 740, 940, 1140);
		// With a 1500-second timer, two freezes are expected, each strictly inside a different gap
		// and never in gap 1.
		UnityScript.Lang.Array freezes = settings.checkSpaceForEvent(audio);
		Assert.Equal(2, freezes.length);
		HashSet<int> gapsUsed = new HashSet<int>();
		for (int i = 0; i < freezes.length; i++)
		{
			int time = (int) freezes[i];
			int gap = 0;
			while (gap < audio.length - 1 && time > (int) audio[gap + 1]) gap++;
			// The loop above finds the first gap whose upper end is not below the time: 500 gives
			// gap 2, between 440 and 740.
			Assert.InRange(time, (int) audio[gap] + 1, (int) audio[gap + 1] - 1);
			Assert.NotEqual(1, gap);
			Assert.True(gapsUsed.Add(gap));
		}

		// With the private bonus flag set, the same times give three events, and the first four
		// times, with gaps 200, 140 and 300, give two.
		typeof(Settings).GetField("b_isBonusInGame", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(settings, true);
		Assert.Equal(3, settings.checkSpaceForEvent(audio).length);
		Assert.Equal(2, settings.checkSpaceForEvent(Times(100, 300, 440, 740)).length);
	}

	[Fact]
	public void VoiceClipsTakeOneSlotEachInsideTheCountdown ()
	{
		Run("load Setting");
		// Four Increments from 10:00 give 1800 seconds: six clips, the first between 60 and 299,
		// each later one in its own 300-second slot.
		for (int i = 0; i < 4; i++) Run("click Increment");
		Run("load Crono", "wait 0.02");
		UnityScript.Lang.Array times = (UnityScript.Lang.Array) Field(settings, "audioToStartTime");
		Assert.Equal(6, times.length);
		Assert.InRange((int) times[0], 60, 299);
		for (int i = 1; i < times.length; i++) Assert.InRange((int) times[i], 300 * i, 300 * i + 299);
	}

	[Fact]
	public void PauseKeepsTheRestAndResumeGoesOnFromIt ()
	{
		Run("load Crono", "wait 10.01");
		// Ten seconds off 600 gives 09:50; twenty paused seconds leave it, and five more after
		// resuming give 09:45.
		Assert.Equal("09:50", settings.textTime);
		settings.pauseTimer();
		Run("wait 20");
		Assert.Equal("09:50", settings.textTime);
		settings.resumeTimer();
		Run("wait 5.01");
		Assert.Equal("09:45", settings.textTime);
	}

	[Fact]
	public void ProgressBarEasesForwardOnlyAndIsDoneNearOne ()
	{
		Run("load Loading");
		((Behaviour) GameObject.Find("Loading").GetComponent(typeof(Loading))).enabled = false;
		ProgressBar bar = (ProgressBar) GameObject.Find("LoadingBar").GetComponent(typeof(ProgressBar));
		bar.lerpingValue = 0.5f;
		Run("wait 1");
		Assert.InRange(bar.renderer.material.GetFloat("_Progress"), 0.49f, 0.5f);
		Assert.False(bar.lerpingDone);
		bar.lerpingValue = 0.2f;
		Run("wait 0.1");
		Assert.InRange(bar.renderer.material.GetFloat("_Progress"), 0.49f, 0.5f);
		bar.lerpingValue = 1;
		Run("wait 0.1");
		Assert.False(bar.lerpingDone);
		Run("wait 1");
		Assert.True(bar.lerpingDone);
	}

	[Fact]
	public void SnowflakeThatLeavesTheScreenGoesBack ()
	{
		Run("load Crono", "wait 0.1");
		Snowflake snowflake = (Snowflake) GameObject.Find("SnowFlake").GetComponent(typeof(Snowflake));
		// Once activated, the flake is on screen after two seconds, and after six it is back at y
		// 800 with SnowFlakes gone.
		snowflake.ActivateSnowflake();
		Run("wait 2");
		Assert.True(snowflake.transform.position.y < 768);
		Run("wait 4");
		Assert.Equal(800, snowflake.transform.position.y);
		Assert.Null(GameObject.Find("SnowFlakes"));
		// From its start above the screen, it falls again when it is next activated.
		snowflake.ActivateSnowflake();
		Run("wait 1");
		Assert.True(snowflake.transform.position.y < 768);
	}
}
