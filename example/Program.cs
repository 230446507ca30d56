// The host's part, as Unity would play it: registers the game's scenes, loads the first and runs the
// player loop on typed commands (click NAME, wait SECONDS, load SCENE, show) until the input ends.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program {

	public static void Main ()
	{
		Scenes.Register();
		PlayerLoop.LoadFirstScene();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Run (string line)
	{
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
				GameObject target = GameObject.Find(argument);
				if (target == null) Console.WriteLine("No active object named " + argument);
				else PlayerLoop.Click(target.transform.position);
				break;
			case "wait":
				int frames = (int) Math.Ceiling(double.Parse(argument, CultureInfo.InvariantCulture) / Time.deltaTime - 0.001);
				for (int i = 0; i < frames; i++) PlayerLoop.Step();
				break;
			case "load":
				Application.LoadLevel(argument);
				PlayerLoop.Step();
				break;
			case "show":
				Console.Write(Show());
				break;
			case "":
				break;
			default:
				Console.WriteLine("Commands: click NAME, wait SECONDS, load SCENE, show");
				break;
		}
	}

	// The loaded scene, then a line for each active object and what it shows.
	static string Show ()
	{
		StringBuilder text = new StringBuilder("Scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s\n");
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			text.Append("  " + go.name + " at " + go.transform.position + " scale " + go.transform.localScale);
			TextMesh textMesh = (TextMesh) go.GetComponent(typeof(TextMesh));
			if (textMesh != null) text.Append(" text \"" + textMesh.text + "\"");
			if (go.renderer != null) text.Append(" material " + go.renderer.material + " renderer " + (go.renderer.enabled ? "on" : "off"));
			if (go.camera != null) text.Append(" camera " + (go.camera.enabled ? "on" : "off"));
			AudioSource source = (AudioSource) go.GetComponent(typeof(AudioSource));
			if (source != null && source.isPlaying) text.Append(" playing " + source.clip.name);
			text.Append("\n");
		}
		return text.ToString();
	}
}
