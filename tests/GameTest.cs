using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh (empty saves, Logo scene) and plays it through example/'s commands.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string>();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "goalkeeper-test-" + Guid.NewGuid() + ".txt");

	protected GameTest()
	{
		Engine.LogSink = log.Add;
		Program.Boot(prefs);
	}

	// Runs the commands one by one and returns what they printed.
	protected string Run(params string[] lines)
	{
		string output = "";
		foreach (string line in lines) output += Commands.Execute(line) + "\n";
		return output;
	}

	// Logo, then the Game scene's main menu.
	protected void StartGame()
	{
		Run("wait 3");
		Assert.Equal("Game", Application.loadedLevelName);
	}

	protected bool Logged(string text) { return log.Exists(l => l.Contains(text)); }

	protected int Count(string text) { return log.FindAll(l => l.Contains(text)).Count; }

	protected bool Active(string name) { return GameObject.Find(name) != null; }

	public void Dispose()
	{
		Assert.DoesNotContain(log, l => l.StartsWith("ERROR: System."));
		Engine.LogSink = Console.WriteLine;
		File.Delete(prefs);
	}
}
