// The host's side of a run: starts a scene and carries out the command script, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	// A fresh engine with the scene list, then the scene loaded as at start-up.
	public static bool Start(string scene)
	{
		// Reset comes before Install so the scene list goes into the fresh engine, and the scene
		// list is in place before Load looks for the scene; Load's result is Start's result.
		Engine.Reset();
		Scenes.Install();
		return Engine.Load(scene);
	}

	/// <summary>
	/// Returns false when the scene fails to load or a command fails, and true when the script ends
	/// or Engine.quit is set; lines left after quit are never run.
	/// </summary>
	public static bool Run(string scene, TextReader commands)
	{
		if (!Start(scene)) return false;
		string line;
		// ReadLine is evaluated before the quit check, so once quit is set one more line is read
		// and dropped.
		while ((line = commands.ReadLine()) != null && !Engine.quit)
			if (!Command(line)) return false;
		// The engine keeps PlayerPrefs when the application ends.
		PlayerPrefs.Save();
		return true;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any machine locale; text that is not
	/// a number throws instead of returning false.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static bool Command(string line)
	{
		// Everything from the first # on is cut before Words runs, so a # inside double quotes
		// still starts a comment.
		int hash = line.IndexOf('#');
		List<string> w = Words(hash >= 0 ? line.Substring(0, hash) : line);
		// Blank and comment-only lines succeed without touching the engine.
		if (w.Count == 0) return true;
		switch (w[0])
		{
			case "wait": Engine.Play(Number(w[1])); return true;
			case "key":
				Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Engine.Frame();
				return true;
			case "touch":
				Input.AddTouch(Number(w[1]), Number(w[2]));
				Engine.Frame();
				return true;
			case "input": Input.Hold(w[1], Number(w[2])); return true;
			case "prefs":
				foreach (var p in PlayerPrefs.Entries) Engine.Log("prefs", p.Key + " = " + p.Value);
				return true;
		}
		// Commands below need an object named by the second word, so a one-word command that
		// matched nothing above is reported as having no object rather than as unknown.
		GameObject g = w.Count > 1 ? Engine.Named(w[1]) : null;
		if (g == null)
		{
			Console.Error.WriteLine("no object for: " + line);
			return false;
		}
		switch (w[0])
		{
			case "click":
				Engine.Log("click", string.Join(" ", w.Skip(1)));
				// The form is "click Name Method [Argument]"; with RequireReceiver, Unity logs an
				// error when no component on the object has that method.
				g.SendMessage(w[2], w.Count > 3 ? w[3] : null, SendMessageOptions.RequireReceiver);
				return true;
			case "tap":
				Engine.Log("tap", w[1]);
				// DontRequireReceiver lets a tap on an object with no OnMouseUp pass quietly.
				g.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
				return true;
			case "show": Engine.Log("show", Describe(g)); return true;
		}
		// Reached when the object exists but the verb is none of click, tap or show.
		Console.Error.WriteLine("unknown command: " + line);
		return false;
	}

	// Words, with "double quotes" around a name that has spaces.
	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		StringBuilder b = null;
		bool quoted = false;
		// The added space closes the last word, so no step is needed after the loop.
		foreach (char c in line.Trim() + " ")
		{
			// A quote starts a word even when nothing follows, so "" gives an empty word; a"b c"d
			// gives the single word ab cd. With an unclosed quote the added space lands inside the
			// word and that word is never added.
			if (c == '"') { quoted = !quoted; b = b ?? new StringBuilder(); continue; }
			if (char.IsWhiteSpace(c) && !quoted)
			{
				if (b != null) words.Add(b.ToString());
				b = null;
				continue;
			}
			(b = b ?? new StringBuilder()).Append(c);
		}
		return words;
	}

	public static string Describe(GameObject g)
	{
		// Fields appear in a fixed order: path, active, position, then text and color only when
		// those components exist, then components.
		StringBuilder s = new StringBuilder(Engine.PathOf(g));
		s.Append(" active=" + g.activeInHierarchy + " position=" + g.transform.position);
		Text t = g.GetComponent<Text>();
		if (t != null) s.Append(" text=\"" + t.text + "\"");
		Image i = g.GetComponent<Image>();
		if (i != null) s.Append(" color=" + i.color);
		// Transform is left out since every object has one; a Behaviour is listed only while
		// enabled, and other components such as a Renderer or a collider are always listed.
		IEnumerable<string> on = g.GetComponents<Component>().Where(c => !(c is Transform) && (!(c is Behaviour) || ((Behaviour)c).enabled)).Select(c => c.GetType().Name);
		s.Append(" components=" + string.Join(",", on));
		return s.ToString();
	}
}
