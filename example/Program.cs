// The start: does for the scripts what Unity does for a built game. It loads scene 0, runs frames, takes
// typed commands in place of touches and keys, and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	static readonly string colours = "x.BRYGP";

	public static void Main (string[] args) {
		int server = Array.IndexOf (args, "--score-server");
		if (server >= 0)
			ScoreServer.Start (int.Parse (args [server + 1]));
		Begin ();
		Console.WriteLine (Screen ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Console.WriteLine (Command (line));
		}
	}

	public static void Begin () {
		Engine.Reset ();
		Scenes.Register ();
		Engine.Load (0);
		Run (1);
	}

	/// <summary>Runs frames for that much game time, or until the game quits.</summary>
	public static void Run (float seconds) {
		for (int i = 0; i < Math.Round (seconds / Time.deltaTime) && !Engine.quit; i++)
			Engine.Frame ();
	}

	static GameObject OnShow (string name) {
		return Engine.Objects.FirstOrDefault (o => o.name == name && (Scenes.clicks.ContainsKey (o) || o.GetComponent<Text> () != null || o.GetComponent<InputField> () != null));
	}

	static BlockScript Piece (int slot) {
		return Engine.Objects.Select (o => o.GetComponent<BlockScript> ()).FirstOrDefault (b => b != null && b.idInArray == slot);
	}

	/// <summary>Carries out one typed command, lets a second of game time pass, and returns the screen.</summary>
	public static string Command (string line) {
		string[] words = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words [0] : string.Empty;
		GameObject target = words.Length > 1 ? OnShow (words [1]) : null;
		if (verb == "wait" && words.Length > 1 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			Run (seconds);
			return Screen ();
		}
		if (verb == "click" && target && Scenes.clicks.ContainsKey (target))
			Scenes.clicks [target] ();
		else if (verb == "type" && target && target.GetComponent<InputField> () != null)
			target.GetComponent<InputField> ().text = words.Length > 2 ? words [2] : string.Empty;
		else if (verb == "type" && target && target.GetComponent<Text> () != null)
			target.GetComponent<Text> ().text = words.Length > 2 ? words [2] : string.Empty;
		else if (verb == "key" && words.Length > 1 && Enum.TryParse (words [1], out KeyCode key))
			Input.PressKey (key);
		else if (verb == "drag" && words.Length > 2 && int.TryParse (words [1], out int slot) && Piece (slot) && int.TryParse (words [2], out int cell))
			Touch (Piece (slot), cell);
		else if (verb == "tap" && words.Length > 1 && int.TryParse (words [1], out slot) && Piece (slot))
			Touch (Piece (slot), null);
		else
			return "unknown or not on show: " + line;
		Run (1);
		return Screen ();
	}

	/// <summary>
	/// The finger takes the piece where it lies and lets go where its first square lies over the board
	/// cell (row*10 + column), off the board for any other number, or where it took it for a tap (null).
	/// </summary>
	static void Touch (BlockScript piece, int? cell) {
		Vector3 press = piece.transform.position;
		GameObject over = Engine.Objects.FirstOrDefault (o => o.name == "Cell_" + cell);
		// The press lifts the piece 70 units, so the finger lets go that much below where the piece is to lie.
		Vector3 release = cell == null ? press : new Vector3 (0, -70) + (over ? over.transform.position - piece.transform.GetChild (0).localPosition : new Vector3 (0, 600));
		Input.mousePosition = press;
		Engine.Frame (piece.gameObject, "OnMouseDown");
		Input.mousePosition = release;
		Engine.Frame (piece.gameObject, "OnMouseDrag");
		Engine.Frame (piece.gameObject, "OnMouseUp");
	}

	/// <summary>The scene, the panels, texts and buttons on show, the music, and in the game the board and the tray.</summary>
	public static string Screen () {
		if (Engine.quit)
			return "(the game has quit)";
		StringBuilder screen = new StringBuilder ("--- " + Scenes.names [Engine.level] + " ---\n");
		List<GameObject> shown = Engine.Objects.ToList ();
		screen.Append ("panels: " + string.Join (", ", shown.Where (o => o.name.EndsWith ("Panel") || new[] { "ModeSelect", "Popup", "EnterName", "Pause", "GameOver" }.Contains (o.name)).Select (o => o.name)) + "\n");
		foreach (GameObject o in shown) {
			if (o.GetComponent<Text> () != null && o.GetComponent<Text> ().text != string.Empty)
				screen.Append (o.name + ": " + o.GetComponent<Text> ().text + "\n");
			if (o.GetComponent<InputField> () != null)
				screen.Append (o.name + ": [" + o.GetComponent<InputField> ().text + "]\n");
			if (o.GetComponent<Image> () != null && o.GetComponent<Image> ().sprite != null && o.transform.parent != null && o.transform.parent.GetComponent<BlockScript> () == null)
				screen.Append (o.name + " shows " + o.GetComponent<Image> ().sprite.name + "\n");
		}
		screen.Append ("buttons: " + string.Join (", ", shown.Where (o => Scenes.clicks.ContainsKey (o)).Select (o => o.name)) + "\n");
		AudioSource music = shown.Where (o => o.name == "MenuSound" || o.name == "Music").Select (o => o.GetComponent<AudioSource> ()).FirstOrDefault ();
		if (music != null)
			screen.Append ("music: " + (music.isPlaying ? "playing" : "stopped") + "\n");
		if (Engine.level == 2) {
			for (int row = 0; row < 10; row++) {
				for (int column = 0; column < 10; column++)
					screen.Append (Colour (shown.First (o => o.name == "Cell_" + (row * 10 + column)).GetComponent<Image> ().color));
				screen.Append ('\n');
			}
			screen.Append ("tray: " + string.Join (" ", Enumerable.Range (0, 3).Select (i => Piece (i) ? Piece (i).idBlock.ToString () : "-")) + "\n");
		}
		return screen.ToString ();
	}

	/// <summary>x closed (transparent), . empty, then blue, red, yellow, green and purple as DataBlock colours them.</summary>
	static char Colour (Color color) {
		for (int i = -1; i <= 5; i++)
			if (DataBlock.getColor (i).Equals (color))
				return colours [i + 1];
		return '?';
	}
}
