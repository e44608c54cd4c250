// The example that does the engine's part: it loads the menus scene, then runs frames and passes in what a
// player does, one command a line from standard input (see README.md).
using System;
using System.Globalization;
using Opsive.ThirdPersonController.Wrappers;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Application.LoadLevel("MenusScene");
		// The scene's Starts open the main menu, whose own Starts and the panels they open run on the next frames.
		Engine.Run(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			int comment = line.IndexOf('#');
			string[] words = (comment < 0 ? line : line.Substring(0, comment)).Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + string.Join(" ", words));
			switch (words[0])
			{
				case "wait":
					Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "key":
					Engine.PressKey(KeyCode.Escape);
					Engine.Frame();
					break;
				case "show":
					foreach (GameObject root in Engine.Roots)
						if (root.hideFlags == HideFlags.None) Show(root.transform, "");
					break;
				case "tap":
				case "send":
				case "fire":
					Engine.Starts();
					GameObject target = GameObject.Find(words[1]);
					if (target == null) { Console.WriteLine("no active object " + words[1]); break; }
					// NGUI reaches an object through its collider, so a switched-off collider takes no touch.
					Collider collider = target.GetComponent<Collider>();
					if (words[0] == "tap" && collider != null && !collider.enabled) Console.WriteLine("not touchable " + words[1]);
					else if (words[0] == "tap") target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					else if (words[0] == "send") target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null, SendMessageOptions.DontRequireReceiver);
					else UnityEngine.Object.FindObjectOfType<ShootableWeapon>().Fire(target, words.Length > 2 && words[2] == "head");
					Engine.Frame();
					break;
				default:
					Console.WriteLine("unknown command " + words[0]);
					break;
			}
		}
	}

	static object Argument(string word)
	{
		int number;
		if (int.TryParse(word, out number)) return number;
		float real;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out real)) return real;
		return word;
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		Console.WriteLine(indent + t.name + (label != null ? " \"" + label.text + "\"" : "") + (sprite != null ? " [" + sprite.spriteName + "]" : ""));
		foreach (Transform child in t) Show(child, indent + "  ");
	}
}
