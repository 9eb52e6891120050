/*
 * The example host: does what the engine's player does for these scripts. It registers the scene
 * builders, loads scene 0 and runs frames, taking one command a line from standard input:
 *   press NAME [N]    press the Nth (from 1) visible button, toggle or pointer target named NAME
 *   type NAME TEXT    type TEXT into the input field NAME
 *   select NAME N     choose option N (from 0) of the dropdown NAME
 *   key escape        press Escape
 *   wait SECONDS      run that many seconds of game time
 *   print             print the visible texts of the scene and what can be pressed
 *   quit
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main ()
	{
		Start ();
		string line;
		while (!Engine.Quit && (line = Console.ReadLine ()) != null) {
			string error = Command (line);
			if (error != null)
				Console.WriteLine ("error: " + error);
		}
		return 0;
	}

	/// <summary>Registers the scenes, loads the main menu and runs its first frame.</summary>
	public static void Start ()
	{
		Scenes.Register ();
		Engine.Quit = false;
		Time.timeScale = 1;
		SceneManager.LoadScene (0);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>Carries out one command and runs a frame; returns an error message or null.</summary>
	public static string Command (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		string error = null;
		switch (words[0]) {
		case "press":
			error = words.Length < 2 ? "press NAME [N]" : Press (words[1], words.Length > 2 ? words[2] : "1");
			break;
		case "type":
			var field = Visible<InputField> (words.Length > 1 ? words[1] : "").FirstOrDefault ();
			if (field == null)
				return "no input field " + (words.Length > 1 ? words[1] : "");
			field.text = words.Length > 2 ? words[2] : "";
			break;
		case "select":
			int option;
			var dropdown = Visible<Dropdown> (words.Length > 1 ? words[1] : "").FirstOrDefault ();
			if (dropdown == null)
				return "no dropdown " + (words.Length > 1 ? words[1] : "");
			if (words.Length < 3 || !int.TryParse (words[2], out option) || option < 0 || option >= dropdown.options.Count)
				return "no option " + (words.Length > 2 ? words[2] : "");
			dropdown.value = option;
			dropdown.captionText.text = dropdown.options[option].text;
			dropdown.onValueChanged.Invoke (option);
			break;
		case "key":
			if (words.Length < 2 || words[1].ToLower () != "escape")
				return "key escape";
			Input.keys.Add (KeyCode.Escape);
			break;
		case "wait":
			float seconds;
			if (words.Length < 2 || !float.TryParse (words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
				return "wait SECONDS";
			Engine.Run (seconds);
			return null;
		case "print":
			foreach (var text in Texts ())
				Console.WriteLine (text.gameObject.name + ": " + text.text);
			Console.WriteLine ("buttons: " + string.Join (" ", Shown ().Where (Pressable).Select (g => g.name)));
			return null;
		case "quit":
			Engine.Quit = true;
			return null;
		default:
			return "unknown command " + words[0];
		}
		if (error == null)
			Engine.Frame ();
		return error;
	}

	static string Press (string name, string nth)
	{
		int n;
		if (!int.TryParse (nth, out n) || n < 1)
			return "press NAME [N]";
		var targets = Shown ().Where (g => g.name == name && Pressable (g)).ToList ();
		if (targets.Count < n)
			return "nothing to press named " + name;
		var go = targets[n - 1];
		var button = go.GetComponent<Button> ();
		var toggle = go.GetComponent<Toggle> ();
		if (button != null)
			button.onClick.Invoke ();
		else if (toggle != null) {
			toggle.isOn = !toggle.isOn;
			toggle.onValueChanged.Invoke (toggle.isOn);
		} else
			foreach (var c in go.GetComponentsInChildren<MonoBehaviour> ().Where (c => c.gameObject == go)) {
				if (c is IPointerDownHandler)
					((IPointerDownHandler)c).OnPointerDown (new PointerEventData ());
				if (c is IPointerUpHandler)
					((IPointerUpHandler)c).OnPointerUp (new PointerEventData ());
			}
		return null;
	}

	static bool Pressable (GameObject g)
	{
		var s = g.GetComponent<Selectable> ();
		if (s != null)
			return s.enabled && s.interactable && (s is Button || s is Toggle);
		return g.GetComponent<IPointerDownHandler> () != null;
	}

	/// <summary>Objects active in the scene and not on a hidden canvas.</summary>
	static IEnumerable<GameObject> Shown ()
	{
		return Engine.Roots.ToList ().SelectMany (r => Tree (r));
	}

	static IEnumerable<GameObject> Tree (GameObject g)
	{
		var canvas = g.GetComponent<Canvas> ();
		if (!g.activeSelf || (canvas != null && !canvas.enabled))
			yield break;
		yield return g;
		for (int i = 0; i < g.transform.childCount; i++)
			foreach (var c in Tree (g.transform.GetChild (i).gameObject))
				yield return c;
	}

	static IEnumerable<T> Visible<T> (string name) where T : Behaviour
	{
		return Shown ().Where (g => g.name == name).Select (g => g.GetComponent<T> ()).Where (c => c != null && c.enabled);
	}

	/// <summary>The texts a player would see now.</summary>
	public static IEnumerable<Text> Texts ()
	{
		return Shown ().Select (g => g.GetComponent<Text> ()).Where (t => t != null && t.enabled && t.text != "");
	}
}
