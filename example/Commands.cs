using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// The engine's part played from text commands (one a line; blank lines and lines starting with # are ignored).
// Every command that acts (click, send, mouse, down, up, key, hit) runs exactly one frame (Engine.Step): click, send
// and hit are delivered inside it, right after the Update pass (in Unity, NGUI clicks and contacts also come within
// a frame), so what they Destroy goes at the end of that frame; mouse, down, up and key are input seen during that frame. When the frame
// loads a scene, one more frame runs so the new scene has had its Start. wait S runs S seconds of frames; show and
// quit run none. Object names are those of active objects (GameObject.Find).
public static class Commands
{
	static Func<string> inFrame;
	static string inFrameResult;

	static Commands()
	{
		Engine.FrameUpdate += () =>
		{
			if (inFrame == null) return;
			Func<string> action = inFrame;
			inFrame = null;
			inFrameResult = action();
		};
	}

	// Runs one command; returns what it printed (also written to the console). Logs go to Engine.LogSink.
	public static string Execute(string line)
	{
		string output;
		try { output = Run(line.Trim()); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
		{
			output = "bad command: " + line.Trim() + " (" + e.Message + ")";
		}
		if (output.Length > 0) Console.WriteLine(output);
		return output;
	}

	static string Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return "";
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "wait": Engine.Run(Num(w[1])); return "";
			case "show": return Show();
			case "quit": return "";
			// click NAME: NGUI's click; NAME is the rest of the line (may hold spaces, e.g. "Color Gloves")
			case "click": return Frame(() => Click(line.Substring(5).Trim()));
			// send NAME MESSAGE [ARG]: ARG is a string; the engine converts it when the method takes an int, float or bool
			case "send": if (w.Length < 3) throw new FormatException("send NAME MESSAGE [ARG]"); return Frame(() => Send(w));
			case "hit": string tag = w[1]; return Frame(() => Hit(tag));
			case "mouse": Engine.MousePosition = new Vector3(Num(w[1]), Num(w[2]), 0); return Frame(null);
			case "down": Engine.MouseHeld = true; return Frame(null);
			case "up": Engine.MouseHeld = false; return Frame(null);
			case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); return Frame(null);
			default: return "unknown command: " + line;
		}
	}

	static string Frame(Func<string> action)
	{
		string scene = Application.loadedLevelName;
		inFrame = action;
		inFrameResult = "";
		Engine.Step();
		inFrame = null;
		if (Application.loadedLevelName != scene) Engine.Step();
		return inFrameResult;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static string Click(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) return "click: no active object " + name;
		UIButton b = go.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) return "click: " + name + " is disabled";
		go.SendMessage("OnClick");
		return "";
	}

	static string Send(string[] w)
	{
		GameObject go = GameObject.Find(w[1]);
		if (go == null) return "send: no active object " + w[1];
		if (w.Length > 3) go.SendMessage(w[2], string.Join(" ", w, 3, w.Length - 3));
		else go.SendMessage(w[2]);
		return "";
	}

	// the newest live ball (the object holding the Soccer script) touches the scene collider tagged TAG:
	// a trigger on either side gives OnTriggerEnter to both, else OnCollisionEnter to both
	static string Hit(string tag)
	{
		GameObject ball = null;
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Soccer"))   // creation order
			if (g.GetComponent<Soccer>() != null) ball = g;
		if (ball == null) return "hit: no ball";
		GameObject other = GameObject.FindGameObjectWithTag(tag);
		Collider bc = ball.GetComponent<Collider>(), oc = other == null ? null : other.GetComponent<Collider>();
		if (oc == null) return "hit: no collider tagged " + tag;
		bool trigger = bc.isTrigger || oc.isTrigger;
		if (trigger)
		{
			ball.SendMessage("OnTriggerEnter", oc, SendMessageOptions.DontRequireReceiver);
			other.SendMessage("OnTriggerEnter", bc, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			Vector3 point = ball.transform.position;
			ball.SendMessage("OnCollisionEnter", new Collision(oc, point), SendMessageOptions.DontRequireReceiver);
			other.SendMessage("OnCollisionEnter", new Collision(bc, point), SendMessageOptions.DontRequireReceiver);
		}
		return "hit: " + ball.transform.parent.name + (trigger ? " enters " : " collides with ") + other.name;
	}

	// the screen in a few lines: what is active under the UI root
	static string Show()
	{
		List<GameObject> ui = new List<GameObject>();
		GameObject root = GameObject.Find("UI Root");
		if (root != null) Walk(root.transform, ui);
		StringBuilder sb = new StringBuilder();
		sb.Append("scene=").Append(Application.loadedLevelName).Append(" game=").Append(GameManager.currentState)
			.Append(" menu=").Append(MenuManager.currentState).Append(" time=").Append(Time.time.ToString("0.00", CultureInfo.InvariantCulture));
		sb.Append("\npanels:");
		foreach (GameObject g in ui) if (g.GetComponent<PanelControl>() != null) sb.Append(' ').Append(g.name);
		sb.Append("\nbuttons:");
		foreach (GameObject g in ui)
		{
			UIButton b = g.GetComponent<UIButton>();
			if (b != null) sb.Append(' ').Append(g.name).Append(b.isEnabled ? "" : "(disabled)");
		}
		sb.Append("\nlabels:");
		foreach (GameObject g in ui)
		{
			UILabel l = g.GetComponent<UILabel>();
			if (l != null && !string.IsNullOrEmpty(l.text)) sb.Append(' ').Append(g.name).Append("=\"").Append(l.text.Replace("\n", "\\n")).Append('"');
		}
		sb.Append("\ncoins=").Append(DataManager.totalCoins).Append(" round coins=").Append(DataManager.collectedCoins)
			.Append(" score=").Append(DataManager.score).Append(" lives=").Append(DataManager.lives).Append('/').Append(DataManager.maxLives)
			.Append(" level=").Append(LevelManager.CurrentLevel).Append(" exp=").Append(LevelManager.CurrentEXP);
		GameObject gloves = GameObject.FindGameObjectWithTag("Gloves");
		if (gloves != null) sb.Append(" gloves=").Append(gloves.transform.position);
		return sb.ToString();
	}

	static void Walk(Transform t, List<GameObject> list)
	{
		if (!t.gameObject.activeInHierarchy) return;
		list.Add(t.gameObject);
		foreach (Transform c in t) Walk(c, list);
	}
}
