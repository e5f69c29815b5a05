// The start's scenes and prefabs, as the Unity scenes and prefabs would hold them: every public field
// the scripts read is set, and every button is wired to its handler.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene and prefab in code: every object a script reads is handed to it through a
/// public field here, so the scripts never need to search for it, while Player reaches objects only
/// by name and through clicks.
/// </summary>
public static class Scenes {
	/// <summary>What each button on the screen calls when clicked.</summary>
	public static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action> ();
	/// <summary>
	/// Indexed by Engine.level and so kept in the order of the builders Register gives
	/// Engine.scenes; Player.Screen draws the board and the tray only for index 2, the game.
	/// </summary>
	public static readonly string[] names = { "menu", "map select", "game" };

	/// <summary>Squares of each block, in steps of 17 units, child 0 on the anchor cell, as BlockScript.TurnBlock places them.</summary>
	static readonly string[] blocks = {
		"10: 0 0",
		"20: -1 0 1 0",
		"21: 0 1 0 -1",
		"30: -2 0 2 0",
		"31: 0 2 0 -2",
		"40: -2 2 2 -2",
		"41: 2 2 -2 -2",
		"50: 1 1 1 -1 -1 -1",
		"51: 1 1 -1 1 -1 -1",
		"60: -1 1 -1 -1 1 -1",
		"61: -1 1 1 1 1 -1",
		"70: 0 2 0 0 0 -2",
		"71: 2 0 0 0 -2 0",
		"80: 2 1 0 1 0 -1 -2 -1",
		"81: -1 2 -1 0 1 0 1 -2",
		"90: -2 1 0 1 0 -1 2 -1",
		"91: 1 2 1 0 -1 0 -1 -2",
		"100: -2 1 -2 -1 2 1 2 -1",
		"101: 1 2 -1 2 1 -2 -1 -2",
		"110: -2 2 -2 0 2 0 2 -2",
		"111: 2 2 0 2 0 -2 -2 -2",
		"120: 2 2 2 0 -2 0 -2 -2",
		"121: -2 2 0 2 0 -2 2 -2",
		"130: 0 0 -2 0 2 0 0 2",
		"131: 0 0 0 -2 2 0 0 2",
		"132: 0 0 0 -2 2 0 -2 0",
		"133: 0 0 0 -2 0 2 -2 0",
		"140: -2 0 0 0 2 0 2 2",
		"141: 0 2 0 0 0 -2 2 -2",
		"142: 2 0 0 0 -2 0 -2 -2",
		"143: 0 -2 0 0 0 2 -2 2",
		"150: 0 0 -2 2 -2 0 2 0",
		"151: 0 0 2 2 0 2 0 -2",
		"152: 0 0 2 -2 2 0 -2 0",
		"153: 0 0 -2 -2 0 -2 0 2",
		"160: -1 1 1 1 -1 -1 1 -1",
		"170: 0 3 0 1 0 -1 0 -3",
		"171: 3 0 1 0 -1 0 -3 0",
		"180: -3 1 -1 1 1 1 1 -1 3 -1",
		"181: 1 3 1 1 1 -1 -1 -1 -1 -3",
		"182: 3 -1 1 -1 -1 -1 -1 1 -3 1",
		"183: -1 -3 -1 -1 -1 1 1 1 1 3",
		"190: -3 -1 -1 -1 1 -1 1 1 3 1",
		"191: -1 3 -1 1 -1 -1 1 -1 1 -3",
		"192: 3 1 1 1 -1 1 -1 -1 -3 -1",
		"193: 1 -3 1 -1 1 1 -1 1 -1 3",
		"200: -2 2 0 2 0 0 0 -2 2 -2",
		"201: 2 2 2 0 0 0 -2 0 -2 -2",
		"210: 2 2 0 2 0 0 0 -2 -2 -2",
		"211: 2 -2 2 0 0 0 -2 0 -2 2",
		"220: -1 0 -1 2 -1 -2 1 2 1 -2",
		"221: 0 1 -2 1 2 1 -2 -1 2 -1",
		"222: 1 0 1 2 1 -2 -1 2 -1 -2",
		"223: 0 -1 2 -1 -2 -1 2 1 -2 1",
		"230: -1 -2 -1 0 1 0 -1 2 1 2",
		"231: -2 1 0 1 0 -1 2 1 2 -1",
		"232: 1 2 1 0 -1 0 1 -2 -1 -2",
		"233: 2 -1 0 -1 0 1 -2 -1 -2 1",
		"240: 1 -2 -1 0 1 0 -1 2 1 2",
		"241: -2 -1 0 1 0 -1 2 1 2 -1",
		"242: -1 2 1 0 -1 0 1 -2 -1 -2",
		"243: 2 1 0 -1 0 1 -2 -1 -2 1",
		"250: -2 2 0 2 2 2 0 0 0 -2",
		"251: 2 2 2 0 2 -2 0 0 -2 0",
		"252: 2 -2 0 -2 -2 -2 0 0 0 2",
		"253: -2 -2 -2 0 -2 2 0 0 2 0",
		"260: -2 2 0 2 -2 0 2 2 -2 -2",
		"261: 2 2 0 2 2 0 -2 2 2 -2",
		"262: 2 -2 2 0 0 -2 2 2 -2 -2",
		"263: -2 -2 0 -2 -2 0 2 -2 -2 2",
		"270: -4 0 -2 0 0 0 2 0 4 0",
		"271: 0 4 0 2 0 0 0 -2 0 -4",
		"280: -3 1 -1 1 1 1 3 1 3 -1",
		"281: 1 3 1 1 1 -1 1 -3 -1 -3",
		"282: 3 -1 1 -1 -1 -1 -3 -1 -3 1",
		"283: -1 -3 -1 -1 -1 1 -1 3 1 3",
		"290: -3 -1 -1 -1 1 -1 3 -1 3 1",
		"291: -1 3 -1 1 -1 -1 -1 -3 1 -3",
		"292: 3 1 1 1 -1 1 -3 1 -3 -1",
		"293: 1 -3 1 -1 1 1 1 3 -1 3",
	};

	/// <summary>
	/// Must run before Engine.Load, which calls the builder at scenes[n]. Each block entry is the
	/// id, a colon, then x y steps: "20: -1 0 1 0" gives prefab Prefabs/Blocks/Block20 with idBlock
	/// 20 and two Squares at (-17, 0) and (17, 0).
	/// </summary>
	public static void Register () {
		Engine.scenes = new Action[] { Menu, MapSelect, Game };
		Engine.Prefab ("Prefabs/Cell", () => {
			GameObject cell = new GameObject ("Cell");
			// The CellEffect draws through the Image on its own object, the same Image whose
			// colour Player.Screen reads for each board cell.
			cell.AddComponent<CellEffect> ().img = cell.AddComponent<Image> ();
			return cell;
		});
		foreach (string block in blocks) {
			string[] parts = block.Split (':');
			// The space after the colon leaves an empty first entry, which RemoveEmptyEntries
			// drops; an odd count of numbers would make steps[i + 1] throw when the prefab is
			// built.
			int[] steps = parts [1].Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (int.Parse).ToArray ();
			// Each closure captures its own parts and steps, since both are declared inside the
			// loop body, so every prefab gets its own id and shape.
			Engine.Prefab ("Prefabs/Blocks/Block" + parts [0], () => {
				GameObject piece = new GameObject ("Block" + parts [0]);
				piece.AddComponent<BlockScript> ().idBlock = int.Parse (parts [0]);
				// Squares are added in the order of the pairs, so the first pair becomes child 0,
				// the square Player.Touch lines up with the target cell.
				for (int i = 0; i < steps.Length; i += 2)
					Node ("Square", piece.transform).AddComponent<Image> ().transform.localPosition = new Vector3 (steps [i] * 17, steps [i + 1] * 17);
				return piece;
			});
		}
	}

	/// <summary>
	/// An object made inactive here, with everything under it, stays out of Engine.Objects, so
	/// Player neither shows nor clicks it until a script activates it.
	/// </summary>
	static GameObject Node (string name, Transform parent, bool active = true) {
		GameObject node = new GameObject (name);
		node.transform.SetParent (parent);
		node.SetActive (active);
		return node;
	}

	/// <summary>
	/// Player.Screen skips a Text whose text is empty, so a label built with the default shows
	/// nothing until a script writes to it.
	/// </summary>
	static Text Label (string name, Transform parent, string text = "") {
		Text label = Node (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Clicks go only through the clicks entry; the Button component is there for scripts that take
	/// it from the object. The Image is returned so callers can give the button a sprite, which
	/// Player.Screen then reports.
	/// </summary>
	static Image Button (string name, Transform parent, Action click) {
		GameObject button = Node (name, parent);
		button.AddComponent<Button> ();
		clicks [button] = click;
		return button.AddComponent<Image> ();
	}

	static void Menu () {
		new GameObject ("AdModController").AddComponent<AdModController> ();
		// Named MenuSound so that Player.Screen reports this AudioSource as the music.
		GameObject music = new GameObject ("MenuSound") { tag = "MenuSound" };
		music.AddComponent<AudioSource> ();
		Transform canvas = new GameObject ("Canvas").transform;
		GameObject menuObject = Node ("Menu", canvas);
		menuObject.AddComponent<AudioSource> ();
		MenuController menu = menuObject.AddComponent<MenuController> ();
		menu.menuSound = music;
		// Sprites carry only a name; index 4, Settings, is the look the settings button starts
		// with.
		menu.imgSetting = new[] { "Sound On", "Sound Off", "Music On", "Music Off", "Settings", "Settings Open" }
			.Select (n => new Sprite { name = n }).ToArray ();
		menu.btnPlay = Button ("Play", canvas, menu.PlayGame_Click).gameObject;
		menu.imgBtnSetting = Button ("Settings", canvas, menu.Setting_Click);
		menu.imgBtnSetting.sprite = menu.imgSetting [4];
		Button ("Ranking", canvas, menu.Ranking_Click);

		menu.setting = Node ("SettingsPanel", canvas, false);
		// The Animator's clipEnds ties the clip name DeActiveSetting to this panel's
		// SettingController.deActive, the same way the ranking panel is tied below.
		menu.setting.AddComponent<Animator> ().clipEnds ["DeActiveSetting"] = menu.setting.AddComponent<SettingController> ().deActive;
		menu.imgM = Button ("Music", menu.setting.transform, menu.btn_Music_Click);
		menu.imgS = Button ("Sound", menu.setting.transform, menu.btn_Sound_Click);

		menu.highScore = Node ("RankingPanel", canvas, false);
		menu.highScore.AddComponent<AudioSource> ();
		RankingController ranking = menu.highScore.AddComponent<RankingController> ();
		menu.highScore.AddComponent<Animator> ().clipEnds ["DeActiveRanking"] = ranking.deActive;
		Transform rank = menu.highScore.transform;
		ranking.txt_default = Label ("NamePlaceholder", rank);
		ranking.input = Node ("NewName", rank).AddComponent<InputField> ();
		Button ("Apply", rank, ranking.ApplyChangeName);
		ranking.btncustom = Button ("FreeBoard", rank, ranking.CustomerRanking).GetComponent<Button> ();
		ranking.btntimer = Button ("TimerBoard", rank, ranking.TimerRanking).GetComponent<Button> ();
		Button ("Exit", rank, ranking.Btn_Exit_Click);
		// Twenty labels hold ten rows of name and score, then MyRank and MyScore: i = 5 gives 5 /
		// 2 + 1 = 3 and is odd, so Rank3Score; i = 20 gives MyRank.
		ranking.rankInfor = Enumerable.Range (0, 22)
			.Select (i => Label (i < 20 ? "Rank" + (i / 2 + 1) + (i % 2 == 0 ? "Name" : "Score") : i == 20 ? "MyRank" : "MyScore", rank)).ToArray ();

		menu.selectMode = Node ("ModeSelect", canvas, false);
		Button ("TimeAttack", menu.selectMode.transform, menu.Mode_TimeAttack_Click);
		Button ("Custom", menu.selectMode.transform, menu.Mode_Custom_Click);

		menu.popup = Node ("Popup", canvas, false);
		menu.txt_Popup = Label ("PopupText", menu.popup.transform);
		Button ("OK", menu.popup.transform, menu.OK_Click);
		Button ("Cancel", menu.popup.transform, menu.Cancle_Click);

		// Built active, unlike the settings, ranking, mode and popup panels, so the name entry is
		// on show as the menu opens.
		menu.enteryourName = Node ("EnterName", canvas);
		menu.txt_yourName = Label ("YourName", menu.enteryourName.transform);
		Button ("OKName", menu.enteryourName.transform, menu.OK_EnterName_Click);
	}

	static void MapSelect () {
		Transform canvas = new GameObject ("Canvas").transform;
		GameObject mapObject = Node ("SelectMap", canvas);
		mapObject.AddComponent<AudioSource> ();
		SelectMapController map = mapObject.AddComponent<SelectMapController> ();
		// Text and sprite start on the first level and map.
		map.txt_Level = Label ("Level", canvas, "Level 1");
		map.imgMap = Node ("Map", canvas).AddComponent<Image> ();
		map.imgMap.sprite = Resources.Load<Sprite> ("Images/SelectMap/Maps/Map1");
		Button ("Previous", canvas, map.PreviousMap);
		Button ("Next", canvas, map.NextMap);
		Button ("Start", canvas, map.Start_Click);
	}

	static void Game () {
		Transform canvas = new GameObject ("Canvas").transform;
		GameControllerScript game = Node ("GameController", canvas).AddComponent<GameControllerScript> ();
		Node ("Template_Blocks", game.transform).AddComponent<GenerateTemplateBlocks> ();
		game.tempCore = Node ("Board", canvas).AddComponent<CoreMatrix> ();
		game.txt_Score = Label ("Score", canvas, "0");
		game.txt_Timer = Label ("Timer", canvas, "90");
		game.txt_HighScore = Label ("Notice", canvas);
		// Names follow the array order; the first is named Music so Player.Screen reports it as
		// the music.
		game.audiosInGame = new[] { "Music", "Click", "Place", "Best", "Over" }
			.Select (n => Node (n, game.transform).AddComponent<AudioSource> ()).ToArray ();
		Button ("PauseButton", canvas, game.PauseGame);

		game.panelPause = Node ("Pause", canvas, false);
		Button ("Resume", game.panelPause.transform, game.btn_Resume_Pause);
		// Home is also the name of a GameOver button; Player.OnShow takes the first active object
		// with a name, so while only one of the two panels is up the word Home reaches its button.
		Button ("Home", game.panelPause.transform, game.btn_Home_Pause);
		game.imgAd = Button ("Ad", game.panelPause.transform, game.btn_Ad_Pause);
		game.imgAds = Enumerable.Range (1, 4).Select (i => new Sprite { name = "Ad" + i }).ToArray ();

		game.panelOver = Node ("GameOver", canvas, false);
		GameOverController over = game.panelOver.AddComponent<GameOverController> ();
		over.gameController = game;
		over.txt_curScore = Label ("YourScore", game.panelOver.transform);
		over.txt_maxScore = Label ("BestScore", game.panelOver.transform);
		Button ("Home", game.panelOver.transform, over.Btn_Home);
		Button ("HighScore", game.panelOver.transform, over.Btn_HighScore);
		Button ("Retry", game.panelOver.transform, over.Btn_Retry);
	}
}
