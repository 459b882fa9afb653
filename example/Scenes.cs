// The host's scenes: Unity loads them from scene files, which are not written here, so each scene
// that the scripts name is built out of GameObjects and the project's own components, wired as
// their fields and lookups need. Art is blank.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Engine.LoadScene calls this while its building flag is set, so no Awake runs until the whole
	/// scene exists; any other name, such as the tests' "Test", leaves the scene empty.
	/// </summary>
	public static void Build (string name)
	{
		if (name == "Menu")
			Menu ();
		else if (name.StartsWith ("cityZombi_"))
			Level ();
	}

	/// <summary>
	/// An object made with active false is skipped by GameObject.Find and gets no Start or Update
	/// until something activates it.
	/// </summary>
	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent);
		g.SetActive (active);
		return g;
	}

	static T Add<T> (string name, Transform parent = null) where T : Component, new() => Make (name, parent).AddComponent<T> ();

	// One button for each of a tur's 14 levels.
	static gameLevelControl Levels (Transform parent, GameObject loading)
	{
		gameLevelControl levels = Add<gameLevelControl> ("Levels", parent);
		// _button gets only its length here, 14 empty entries.
		levels._button = new GameObject[14];
		levels.changePanel = loading;
		// Children are made in order, so GetChild (i) is "#" + (i + 1) + "Level", and each name
		// ends in "Level" for Program's Show filter.
		for (int i = 1; i <= 14; i++)
			Make ("#" + i + "Level", levels.transform);
		return levels;
	}

	static void Menu ()
	{
		// The Menu's loading panel starts hidden and is handed to the level buttons as
		// changePanel; the tests find it only after a level is picked.
		Levels (null, Make ("LoadingPanel", null, false));
		weaponSelection w = Add<weaponSelection> ("WeaponSelection");
		w.selectedImage = new Sprite[6];
		for (int i = 0; i < 6; i++)
			w.selectedImage [i] = new Sprite { name = "weapon" + i };
		w.semi = Add<Image> ("Semi", w.transform);
		w.auto = Add<Image> ("Auto", w.transform);
		w.semiButton = new[] { Add<Image> ("Semi1", w.transform), Add<Image> ("Semi2", w.transform) };
		w.autoButton = new[] { Add<Image> ("Auto1", w.transform), Add<Image> ("Auto2", w.transform) };
		w.btnWeapon = new Button[4];
		w.lockImage = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			w.btnWeapon [i] = Add<Button> ("Weapon" + i, w.transform);
			// One Lock child under each weapon button, the objects the tests count as still
			// locked.
			w.lockImage [i] = Make ("Lock", w.btnWeapon [i].transform);
		}
		// headShotCount and its Text share one object, which the tests find as "HeadShots".
		Add<headShotCount> ("HeadShots").gameObject.AddComponent<Text> ();
		Add<helpPanelControl> ("HelpPanel");
		Add<menuAdsControl> ("Ads");
		Add<exitGame> ("ExitButton");
	}

	static void Level ()
	{
		GameObject loading = Make ("LoadingPanel", null, false);
		CNJoystick stick = Add<CNJoystick> ("Joystick");
		gameControl game = Add<gameControl> ("GameControl");
		// control [1] is the fire button, the entry the tests see hidden while a panel is open and
		// shown after it closes.
		game.control = new[] { stick.gameObject, Make ("FireButton") };
		game.activeLoading = loading;
		game.pausePanel = Make ("PausePanel", null, false);
		game.settingPanel = Make ("SettingPanel", null, false);
		Add<mobileControl> ("MobileControl");

		GameFinishPanel finish = Add<GameFinishPanel> ("Canvas");
		// The finish panel starts hidden under the object that holds GameFinishPanel, so every
		// text and panel made under it is inactive in the hierarchy until it opens.
		game.finishPanel = Make ("FinishPanel", finish.transform, false);
		Transform panel = game.finishPanel.transform;
		finish.levelCountTxt = Add<Text> ("LevelCount", panel);
		finish.headShotTxt = Add<Text> ("HeadShots", panel);
		finish.levelPanel = Make ("LevelPanel", panel);
		finish.finishOpenLevel = Add<Text> ("OpenLevelText", finish.levelPanel.transform);
		finish.weaponPanel = Make ("WeaponPanel", panel);
		finish.FinishOpenWeapon = Add<Text> ("OpenWeapon", finish.weaponPanel.transform);
		// A second level list sits inside the finish panel and shares the level's loading panel.
		finish._gameControl = Levels (panel, loading);
		game.losePanel = Make ("LosePanel", finish.transform, false);
		Add<loseGameTextChange> ("LoseText", game.losePanel.transform).gameObject.AddComponent<Text> ();

		GameObject player = Make ("Player");
		// Body is made first and CameraPivot second, so the tests' GetChild (1) and Program's
		// "Player/CameraPivot" both reach the pivot.
		Make ("Body", player.transform);
		Make ("CameraPivot", player.transform);
		player.AddComponent<Controller3DExample> ().MovementJoystick = stick;

		Transform scenery = Add<qualityGameChange> ("Scenery").transform;
		for (int i = 0; i < 12; i++)
			Make ("Tree" + i, scenery);
		weaponControl gun = Add<weaponControl> ("Gun");
		gun.weapon = new GameObject[6];
		for (int i = 0; i < 6; i++)
			gun.weapon [i] = Make ("Weapon" + i, gun.transform);

		GameObject heli = Add<heliStartAnim> ("Helicopter").gameObject;
		heli.AddComponent<Animator> ();
		heli.AddComponent<AudioSource> ();
		// The camera sits under targetObj, so it is found as "targetObj/Camera", the object the
		// helicopter test hides.
		Make ("Camera", Make ("targetObj", heli.transform).transform);
		Add<killObje> ("Effect");
	}
}
