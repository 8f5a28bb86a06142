using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The start: builds the scenes, loads Logo, then runs the commands read from standard input (see Commands).
public static class Program
{
	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			if (line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
			Commands.Execute(line);
		}
	}

	// A fresh start (also for tests): no objects, time 0, saves from prefsPath, every static of the game's scripts
	// back to its first value (Engine.Reset sends no OnDisable, so without this GameManager.OnEnterState would keep
	// the old scene's handlers, NotStartState.isFirstTime, AD's cooldown and UnityIAPImpl's store would carry over).
	public static void Boot(string prefsPath)
	{
		Engine.Reset();
		FreshStatics();
		Engine.PlayerPrefsPath = prefsPath;
		Scenes.Register();
		Engine.LoadScene("Logo");
		Engine.Step();
	}

	static Dictionary<FieldInfo, object> firstValues;

	// the first Boot notes the statics' first values (lists among them start empty), later Boots put them back
	static void FreshStatics()
	{
		bool first = firstValues == null;
		if (first) firstValues = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(GameManager).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsLiteral || f.IsInitOnly || t.ContainsGenericParameters) continue;
				if (first) firstValues[f] = f.GetValue(null);
				else
				{
					object v = firstValues[f];
					f.SetValue(null, v is IList && !(v is Array) ? Activator.CreateInstance(v.GetType()) : v);
				}
			}
	}
}
