// The example: does the Unity host's part. It builds the game's scenes (Scenes.cs), loads MainMenu
// or the scene named as its first argument, and reads one command a line from standard input:
// load SCENE, send OBJECT MESSAGE [N | X Y Z], key KEY, wait SECONDS, show, quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register ();
Host.Load (args.Length > 0 ? args[0] : "MainMenu");
Host.Frame (1 / 60f);
string line;
while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
	string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	try {
		float[] number = word.Skip (3).Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
		if (word.Length == 2 && word[0] == "load") {
			Host.Load (word[1]);
			Host.Frame (1 / 60f);
		} else if (word.Length >= 3 && word[0] == "send" && GameObject.Find (word[1]) != null && number.Length is 0 or 1 or 3) {
			object argument = number.Length == 1 ? (int) number[0] : number.Length == 3 ? new Vector3 (number[0], number[1], number[2]) : null;
			GameObject.Find (word[1]).SendMessage (word[2], argument);
		} else if (word.Length == 2 && word[0] == "key") {
			Host.Press (Enum.Parse<KeyCode> (word[1]));
		} else if (word.Length == 2 && word[0] == "wait") {
			for (int frame = (int) Math.Round (float.Parse (word[1], CultureInfo.InvariantCulture) * 60); frame > 0; frame--) {
				Host.Frame (1 / 60f);
			}
		} else if (line.Trim () == "show") {
			Show ();
		} else if (word.Length > 0) {
			Console.WriteLine ("Can't read: " + line);
		}
	} catch (Exception e) when (e is FormatException || e is ArgumentException) {
		Console.WriteLine ("Can't read: " + line);
	}
}

static void Show () {
	foreach (GameObject o in Host.Active ()) {
		UILabel label = o.GetComponent<UILabel> ();
		UISlider slider = o.GetComponent<UISlider> ();
		Console.WriteLine ("  " + o.name + " " + o.transform.position
			+ (label != null && label.enabled ? " \"" + label.text + "\" " + label.color : "")
			+ (slider != null ? " value " + slider.value : ""));
	}
	Console.WriteLine ("  PlayerPrefs: " + string.Join (", ", Host.Prefs.Select (p => p.Key + "=" + p.Value)));
	GameController game = Singleton<GameController>.Instance;
	Console.WriteLine ("  GameController: bikeSelected=" + game.bikeSelected + " selectedStage=" + game.selectedStage + " gameMode=" + game.gameMode);
}
