using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test is a new launch of the example's game, driven by its typed commands; no script may throw.
public abstract class GameTest : IDisposable {

	protected StringWriter log = new StringWriter();
	TextWriter playerLog = Console.Error;

	protected GameTest ()
	{
		Console.SetError(log);
		Scenes.Register();
		PlayerLoop.LoadFirstScene();
	}

	public void Dispose ()
	{
		Console.SetError(playerLog);
		Assert.DoesNotContain("Error:", log.ToString());
	}

	protected static void Run (params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	protected static Settings settings { get { return (Settings) GameObject.Find("Settings").GetComponent(typeof(Settings)); } }

	protected static object Field (object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
	}

	protected static string Text (string objectName)
	{
		return ((TextMesh) GameObject.Find(objectName).GetComponent(typeof(TextMesh))).text;
	}

	// A game of that many seconds, from the player menu to the end of the loading bar.
	protected static void StartGame (string playerButton, int increments)
	{
		Run("load Players", "click " + playerButton, "wait 0.1");
		for (int i = 0; i < increments; i++) Run("click Increment");
		Run("click GoButton", "wait 4");
	}

	protected static void WaitUntilRest (int seconds)
	{
		while ((int) Field(settings, "restSeconds") > seconds) PlayerLoop.Step();
	}
}
