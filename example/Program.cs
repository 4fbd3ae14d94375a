// The program's start. It does Unity's part and no more: registers the scenes, loads "Splash",
// runs the frames and takes typed commands, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		// Scenes must be registered before the first Load, since Host.Load only prints that an
		// unregistered name couldn't be loaded and builds nothing.
		Scenes.Register ();
		Host.Load ("Splash");
		string line;
		// Stops once Application.Quit has set Host.quit, or once ReadLine returns null at the end
		// of input.
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Command (string line)
	{
		// A blank line gives an empty array, so w[0] throws and the catch below prints the message
		// instead of ending the program.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// Nothing acts on a scene before its first frame has run.
			if (Application.isLoadingLevel)
				Host.Frame ();
			// Cases that return skip the closing Frame: wait runs its own frames, and look and the
			// help text only print. Every other command is followed by one frame so the scripts
			// react to it.
			switch (w [0]) {
			case "wait":
				// Runs seconds / 0.02 frames, rounded; for example, wait 5 runs 250 frames.
				Host.Run (Number (w [1]));
				return;
			case "load":
				Host.Load (w [1]);
				break;
			case "look":
				Look ();
				return;
			case "key":
				Host.Press (Enum.Parse<KeyCode> (w [1]));
				break;
			case "click":
				Click (w [1].Split ('.'), w.Length > 2 ? new object[] { int.Parse (w [2]) } : null);
				break;
			case "enter":
			case "exit":
				Host.Touch (Find (w [1]), Find (w [2]), w [0] == "enter");
				break;
			case "hit":
				Host.Hit (Find (w [1]), Find (w [2]), Number (w [3]));
				break;
			case "speed":
				Find (w [1]).GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, Number (w [2]));
				break;
			default:
				Console.WriteLine ("Commands: wait S, key K, click Type.method [N], enter A B, exit A B, hit A B S, speed A S, load Scene, look");
				return;
			}
			Host.Frame ();
		} catch (Exception e) {
			// Click calls through reflection, which wraps a script's exception in
			// TargetInvocationException, so the inner message is the one that names the script's
			// own error.
			Console.WriteLine ((e.InnerException ?? e).Message);
		}
	}

	static float Number (string text)
	{
		// Uses the invariant culture, so 0.5 parses the same whatever the machine's locale.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		GameObject o = GameObject.Find (name);
		if (o == null)
			throw new ArgumentException ("No active object " + name);
		return o;
	}

	static void Click (string[] call, object[] number)
	{
		Type type = typeof(GamePlay).Assembly.GetType (call [0]);
		UnityEngine.Object target = type == null ? null : UnityEngine.Object.FindObjectOfType (type);
		// A missing type, no live instance or no public method of that name all end in the same
		// error below.
		MethodInfo method = target == null ? null : type.GetMethod (call [1]);
		if (method == null)
			throw new ArgumentException ("No active " + call [0] + " with a button " + call [call.Length - 1]);
		method.Invoke (target, number);
	}

	static void Look ()
	{
		Console.WriteLine ("[" + Application.loadedLevelName + "]");
		foreach (Component c in Host.Live ()) {
			if (c is Text t && t.enabled)
				Console.WriteLine (c.gameObject.name + ": " + t.text);
			else if (c is Image i && i.enabled)
				Console.WriteLine (c.gameObject.name + ": " + (i.overrideSprite == null ? "alpha " + i.color.a : i.overrideSprite.name));
			else if (c is Button b)
				Console.WriteLine (c.gameObject.name + ": button" + (b.interactable ? "" : " (can't be pressed)"));
		}
	}
}
