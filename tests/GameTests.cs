/*
 * xUnit tests that drive the game's scripts through Engine, loading the example's scenes by name
 * and stepping whole frames of one second each. The constructor resets the static state that
 * carries over between tests: saved prefs, the ad call log, the quit flag and the clock. Saved
 * values set before a Load are there when the scripts first run, and several tests change one
 * after loading and run a frame to see the scripts react. Assertions read component fields, which
 * objects are active, Application.loadedLevelName and the calls StartAppWrapper logged. The last
 * tests build their own few objects on the empty "Test" scene instead.
 */
using System.Linq;
using System.Reflection;
using StartApp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests share one class and run one at a time, each on the
// example's scenes or on its own few objects.
public class GameTests
{
	/// <summary>
	/// Loading "Test", which Scenes.Build leaves empty, makes LoadScene drop whatever the previous
	/// test left behind.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		StartAppWrapper.calls.Clear ();
		Engine.hasQuit = false;
		// LoadScene does not reset the clock, and Destroy's due times are counted from it, so it
		// is rewound here; timeScale is reset because a pause leaves it near 0.
		Time.time = 0;
		Time.timeScale = 1;
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene ("Test");
	}

	/// <summary>
	/// One-second frames, unlike the example's 1/30 s, so frame counts below read as seconds of
	/// game time at timeScale 1.
	/// </summary>
	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame (1);
	}

	/// <summary>
	/// The frame after loading runs Start on each active script, so the test sees the scene as its
	/// first Update left it.
	/// </summary>
	static void Load (string scene)
	{
		Engine.LoadScene (scene);
		Frames (1);
	}

	static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	/// <summary>
	/// Only direct children are checked, and by their own active flag, so an active child under a
	/// hidden parent still counts.
	/// </summary>
	static string[] Shown (Component parent) => parent.transform.Cast<Transform> ().Where (t => t.gameObject.activeSelf).Select (t => t.gameObject.name).ToArray ();

	[Fact]
	public void LevelSelectShowsUnlockedLevelsAndLoadsThePickedOne ()
	{
		// Only index 3 is stored true, yet the assertion expects #1Level to show as well as
		// #4Level.
		PlayerPrefsX.SetBoolArray ("levelLocked0", Enumerable.Range (0, 14).Select (i => i == 3).ToArray ());
		Load ("Menu");
		Assert.Equal (new[] { "#1Level", "#4Level" }, Shown (Find<gameLevelControl> ("Levels")));
		Find<gameLevelControl> ("Levels").levelSelect (3);
		// Find skips inactive objects, so a result here means the loading panel was switched on.
		Assert.NotNull (GameObject.Find ("LoadingPanel"));
		Frames (1);
		// The load waits for the end of the next frame, and the scene name carries the 0 of
		// levelLocked0 and the picked index 3.
		Assert.Equal ("cityZombi_0_3", Application.loadedLevelName);
	}

	static string Sprites (weaponSelection w) =>
		string.Join (" ", new[] { w.semi, w.semiButton [0], w.semiButton [1], w.auto, w.autoButton [0], w.autoButton [1] }.Select (i => i.sprite.name));

	[Fact]
	public void WeaponsUnlockByHeadshotsAndThePickIsSavedAndRestored ()
	{
		Load ("Menu");
		weaponSelection w = Find<weaponSelection> ("WeaponSelection");
		// Each pair is a headshot total and how many of the four buttons should open: 59 opens
		// none, 60 the first, and 100, 120 and 200 one more each.
		foreach ((int shots, int open) in new[] { (59, 0), (60, 1), (100, 2), (120, 3), (200, 4) }) {
			PlayerPrefs.SetInt ("headShotCount", shots);
			Frames (1);
			Assert.Equal (Enumerable.Range (0, 4).Select (i => i < open), w.btnWeapon.Select (b => b.interactable));
			// Locks still showing are the four buttons minus the open ones, for example 4 - 2 = 2
			// at 100 headshots.
			Assert.Equal (4 - open, w.lockImage.Count (l => l.activeSelf));
		}
		w.selectItemSemi (2);
		w.selectItemAuto (1);
		// The saved values are weapon numbers, not the arguments: 2 is stored as 3 and 1 as 4, and
		// each saved weapon heads its group of three sprites below.
		Assert.Equal ((3, 4), (PlayerPrefs.GetInt ("selectSemi", 0), PlayerPrefs.GetInt ("selectAuto", 0)));
		Assert.Equal ("weapon3 weapon2 weapon0 weapon4 weapon1 weapon5", Sprites (w));
		// The old objects are gone after the reload, so the same order here must come from the
		// saved picks.
		Load ("Menu");
		Assert.Equal ("weapon3 weapon2 weapon0 weapon4 weapon1 weapon5", Sprites (Find<weaponSelection> ("WeaponSelection")));
	}

	[Fact]
	public void ASavedWeaponOutsideItsListLeavesTheOrder ()
	{
		// 5 is not among the semi sprites weapon0, weapon2 and weapon3, so their order stays, and
		// weapon4 already heads the auto group.
		PlayerPrefs.SetInt ("selectSemi", 5);
		PlayerPrefs.SetInt ("selectAuto", 4);
		Load ("Menu");
		Assert.Equal ("weapon0 weapon2 weapon3 weapon4 weapon1 weapon5", Sprites (Find<weaponSelection> ("WeaponSelection")));
	}

	[Fact]
	public void HeadshotLabelFollowsTheSavedTotal ()
	{
		Load ("Menu");
		// Set after loading, so only the frame below can carry 42 into the label.
		PlayerPrefs.SetInt ("headShotCount", 42);
		Frames (1);
		Assert.Equal ("42", Find<Text> ("HeadShots").text);
	}

	[Fact]
	public void HelpPanelShowsUntilNextAndNotAgain ()
	{
		Load ("Menu");
		Frames (2);
		Find<helpPanelControl> ("HelpPanel").nextClick ();
		Frames (1);
		// Find returns null for a hidden object and for a removed one alike.
		Assert.Null (GameObject.Find ("HelpPanel"));
		Load ("Menu");
		// The second load builds a fresh HelpPanel, and prefs survive LoadScene, so its staying
		// hidden comes from what was saved.
		Assert.Null (GameObject.Find ("HelpPanel"));
	}

	[Fact]
	public void ExitQuitsWhenThereIsNoExitAd ()
	{
		Load ("Menu");
		Find<exitGame> ("ExitButton").exitButton ();
		// onBackPressed logs the object's name and returns false, so the test expects the exit to
		// go on to Application.Quit.
		Assert.True (Engine.hasQuit);
		Assert.Contains ("onBackPressed ExitButton", StartAppWrapper.calls);
	}

	[Fact]
	public void BannersAndAdsReachTheAdSdk ()
	{
		Load ("Menu");
		// An exact sequence, order included, from the Menu's wake and first frame.
		Assert.Equal (new[] { "addBanner AUTOMATIC TOP", "removeBanner TOP", "addBanner AUTOMATIC TOP", "removeBanner TOP", "loadAd" }, StartAppWrapper.calls);
		StartAppWrapper.calls.Clear ();
		Load ("cityZombi_0_0");
		// The log was cleared before this load, so only the level's own calls are compared.
		Assert.Equal (new[] { "loadAd", "addBanner AUTOMATIC TOP" }, StartAppWrapper.calls);
	}

	[Fact]
	public void PauseSettingsWinRestartAndMenuInALevel ()
	{
		Load ("cityZombi_0_0");
		gameControl game = Find<gameControl> ("GameControl");
		mobileControl mobile = Find<mobileControl> ("MobileControl");
		foreach ((System.Action<bool> open, GameObject panel) in new (System.Action<bool>, GameObject)[] { (game.openPausePanel, game.pausePanel), (game.openSettingsPanel, game.settingPanel) })
			foreach (bool on in new[] { true, false }) {
				open (on);
				// Opening sets timeScale to 0.00001, not 0, shows the panel, hides the fire button
				// and stops mobileControl; closing undoes all four.
				Assert.Equal ((on ? 0.00001f : 1f, on, !on, on), (Time.timeScale, panel.activeSelf, game.control [1].activeSelf, mobile.isStop));
			}

		// A fixed seed makes the single showAd below come out the same on every run.
		Random.InitState (1);
		game.gameFinish (true);
		Frames (5);
		Assert.Equal ((true, false), (game.finishPanel.activeSelf, game.control [1].activeSelf));
		// Winning level index 0 of tur 0 leaves index 1 of the saved array true.
		Assert.True (PlayerPrefsX.GetBoolArray ("levelLocked0", false, 14) [1]);
		Assert.Single (StartAppWrapper.calls, "showAd");

		game.restartGame ();
		Assert.True (game.activeLoading.activeSelf);
		Frames (1);
		Assert.Equal ("cityZombi_0_0", Application.loadedLevelName);
		// Removal marks the old gameControl destroyed, so it converts to false and the new scene's
		// one must be found again.
		Assert.False (game);
		game = Find<gameControl> ("GameControl");
		game.menuPanel ();
		Assert.True (game.activeLoading.activeSelf);
		Frames (1);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ALossAfterAWinOpensOnlyTheLosePanelWithTheLevelsKillCount ()
	{
		Load ("cityZombi_0_2");
		gameControl game = Find<gameControl> ("GameControl");
		game.gameFinish (true);
		// A loss right after a win leaves only the lose panel open and index 3 still false.
		game.gameFinish (false);
		Frames (2);
		Assert.Equal ((true, false), (game.losePanel.activeSelf, game.finishPanel.activeSelf));
		Assert.False (PlayerPrefsX.GetBoolArray ("levelLocked0", false, 14) [3]);
		Assert.Equal ("20 KILL UNITS ZOMBIES", Find<Text> ("LoseText").text);
	}

	[Fact]
	public void FinishPanelShowsTheLevelTheNextLevelAndThisLevelsHeadshots ()
	{
		PlayerPrefs.SetInt ("headShotCount", 30);
		PlayerPrefsX.SetBoolArray ("levelLocked1", Enumerable.Range (0, 14).Select (i => i <= 4).ToArray ());
		Load ("cityZombi_1_4");
		GameFinishPanel finish = Find<GameFinishPanel> ("Canvas");
		// The total is 30 when the level starts and 37 a frame later, and the panel shows the
		// difference, 37 - 30 = 7.
		PlayerPrefs.SetInt ("headShotCount", 37);
		Frames (1);
		// Index 4 shows as "5", and "6. Level Open" names index 5, the first one still false in
		// the array above.
		Assert.Equal (("5", true, "6. Level Open", "7 HEADSHOTS"), (finish.levelCountTxt.text, finish.levelPanel.activeSelf, finish.finishOpenLevel.text, finish.headShotTxt.text));
		Assert.Equal (1, finish._gameControl.levelTur);
		Load ("cityZombi_1_13");
		finish = Find<GameFinishPanel> ("Canvas");
		// Index 13 is the last of 14 levels, so there is no next level to announce.
		Assert.Equal (("14", false), (finish.levelCountTxt.text, finish.levelPanel.activeSelf));
		PlayerPrefsX.SetBoolArray ("levelLocked1", Enumerable.Repeat (true, 14).ToArray ());
		Load ("cityZombi_1_4");
		// With every level already true, there is nothing new to announce.
		Assert.False (Find<GameFinishPanel> ("Canvas").levelPanel.activeSelf);
	}

	[Fact]
	public void EachWeaponUnlockIsAnnouncedOnce ()
	{
		Load ("cityZombi_0_0");
		GameFinishPanel finish = Find<GameFinishPanel> ("Canvas");
		Assert.False (finish.weaponPanel.activeSelf);
		PlayerPrefs.SetInt ("headShotCount", 60);
		Frames (1);
		PlayerPrefs.SetInt ("headShotCount", 100);
		Frames (2);
		// Crossing 60 and then 100 in one level puts both unlocks into the same text, one per
		// line.
		Assert.Equal ((true, "DEAGLE OPEN\nG18 OPEN"), (finish.weaponPanel.activeSelf, finish.FinishOpenWeapon.text));
		Load ("cityZombi_0_1");
		// The next level starts with the weapon panel hidden, since both unlocks were already
		// announced.
		Assert.False (Find<GameFinishPanel> ("Canvas").weaponPanel.activeSelf);
	}

	[Fact]
	public void AdShowShowsElevenTimesInTwenty ()
	{
		Load ("cityZombi_0_0");
		Random.InitState (1);
		for (int i = 0; i < 4000; i++)
			Find<GameFinishPanel> ("Canvas").adShow ();
		// 4000 calls at 11 in 20 expect about 4000 × 11 / 20 = 2200 showAd, and the range allows
		// 100 either way.
		Assert.InRange (StartAppWrapper.calls.Count (c => c == "showAd"), 2100, 2300);
	}

	[Fact]
	public void CameraTiltStopsNearSixtyDegreesUpAndDownAndYawIsFree ()
	{
		Load ("cityZombi_0_0");
		Transform player = GameObject.Find ("Player").transform, pivot = player.GetChild (1);
		CNJoystick stick = Find<CNJoystick> ("Joystick");
		stick.vertical = stick.horizontal = 1;
		Frames (100);
		// Read in 0 to 360, just under 300 is 60 degrees up; the 1.5-degree range allows for where
		// the last step stops.
		Assert.InRange (pivot.eulerAngles.x, 298.5f, 300f);
		stick.vertical = -1;
		Frames (200);
		Assert.InRange (pivot.eulerAngles.x, 60f, 61.5f);
		// The stick stayed right for all 300 frames, so yaw keeps turning without a clamp and
		// lands on 90 exactly.
		Assert.Equal (90f, player.eulerAngles.y);
		PlayerPrefsX.SetBool ("isZoom", true);
		Frames (1);
		// With isZoom saved true, one frame moves yaw from 90 to 90.5.
		Assert.Equal (90.5f, player.eulerAngles.y);
	}

	[Fact]
	public void TurOneHoldsYawBetween220And330 ()
	{
		Load ("cityZombi_1_0");
		Transform player = GameObject.Find ("Player").transform;
		// Starts facing 270, inside the 220 to 330 band.
		player.localEulerAngles = new Vector3 (0, 270, 0);
		CNJoystick stick = Find<CNJoystick> ("Joystick");
		stick.horizontal = 1;
		Frames (100);
		// Held right, yaw stops just past 330; held left, just under 220.
		Assert.InRange (player.eulerAngles.y, 330f, 331.5f);
		stick.horizontal = -1;
		Frames (200);
		Assert.InRange (player.eulerAngles.y, 218.5f, 220f);
	}

	[Fact]
	public void HelicopterStartsOnceTheCameraTargetIsHidden ()
	{
		Load ("cityZombi_0_3");
		Animator anim = Find<Animator> ("Helicopter");
		// Before the camera target hides, the helicopter has not started and its volume is 0.4.
		Assert.Equal ((false, 0.4f), (anim.GetBool ("isStart"), anim.GetComponent<AudioSource> ().volume));
		GameObject.Find ("targetObj/Camera").SetActive (false);
		PlayerPrefs.SetFloat ("gameVolume", 0.8f);
		Frames (1);
		// levelCount is 4 for level index 3, and the volume follows the saved gameVolume.
		Assert.Equal ((true, 4, 0.8f), (anim.GetBool ("isStart"), anim.GetInteger ("levelCount"), anim.GetComponent<AudioSource> ().volume));
	}

	[Fact]
	public void QualityShowsTheScenery ()
	{
		PlayerPrefs.SetInt ("quality", 0);
		Load ("cityZombi_0_0");
		qualityGameChange quality = Find<qualityGameChange> ("Scenery");
		Assert.Empty (Shown (quality));
		PlayerPrefs.SetInt ("quality", 1);
		// Quality 0 hid every tree; quality 1 shows all 12 while isAllActive is set, and none once
		// it is cleared.
		quality.activeChange ();
		Assert.Equal (12, Shown (quality).Length);
		quality.isAllActive = false;
		quality.activeChange ();
		Assert.Empty (Shown (quality));
		PlayerPrefs.SetInt ("quality", 2);
		quality.activeObjectCount = 3;
		Random.InitState (1);
		// Quality 2 shows activeObjectCount trees, picked through the seeded Random.
		quality.activeChange ();
		Assert.Equal (3, Shown (quality).Length);
	}

	[Fact]
	public void GunShowsOnlyTheChosenWeapon ()
	{
		Load ("cityZombi_0_0");
		weaponControl gun = Find<weaponControl> ("Gun");
		Assert.Equal (new[] { "Weapon0" }, Shown (gun));
		gun.setWeapon (2);
		Assert.Equal (new[] { "Weapon2" }, Shown (gun));
		// 6 is past Weapon5, so every weapon is hidden.
		gun.setWeapon (6);
		Assert.Empty (Shown (gun));
	}

	[Fact]
	public void EffectIsGoneAfterThreeSecondsOfGameTime ()
	{
		Load ("cityZombi_0_0");
		Frames (2);
		Assert.NotNull (GameObject.Find ("Effect"));
		Frames (1);
		// Time.time is 1 after Load and 3 after the two frames, with the effect still there; the
		// frame that reaches 4 removes it.
		Assert.Null (GameObject.Find ("Effect"));
	}

	[Fact]
	public void CountdownHidesTheGunViewAfterFiveSeconds ()
	{
		// On the empty "Test" scene, so these two objects are all that exist.
		GameObject gunView = new GameObject ("GunView");
		new GameObject ("GameController").AddComponent<GameController> ();
		GameController.point = 7;
		Frames (5);
		// OnGUI labels are cleared each frame, so these are the fifth frame's: the point 7 and a
		// countdown of 1.
		Assert.Equal (new[] { "7", "1" }, GUI.labels);
		Assert.True (gunView.activeSelf);
		Frames (1);
		// At the sixth second the countdown reaches 0, Game Over is drawn and GunView is switched
		// off.
		Assert.Equal (new[] { "7", "0", "Game Over" }, GUI.labels);
		Assert.False (gunView.activeSelf);
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent.transform);
		return g;
	}

	/// <summary>
	/// blocksRaycasts must be false between begin and end of a drag and true again afterwards,
	/// whether or not a slot took the drop.
	/// </summary>
	static void Drag (DragHandeler item, Slot slot)
	{
		item.OnBeginDrag (null);
		Assert.False (item.GetComponent<CanvasGroup> ().blocksRaycasts);
		Input.mousePosition = new Vector3 (5, 5, 0);
		item.OnDrag (null);
		// A null slot stands for a drop that lands on no slot at all.
		slot?.OnDrop (null);
		item.OnEndDrag (null);
		Assert.True (item.GetComponent<CanvasGroup> ().blocksRaycasts);
	}

	[Fact]
	public void InventoryTakesADropOnlyIntoAnEmptySlot ()
	{
		Invertory inventory = new GameObject ("Inventory").AddComponent<Invertory> ();
		Text text = inventory.gameObject.AddComponent<Text> ();
		GameObject slots = Child ("Slots", inventory.gameObject);
		Slot empty = Child ("Slot1", slots).AddComponent<Slot> (), full = Child ("Slot2", slots).AddComponent<Slot> ();
		Child ("Shield", full.gameObject);
		DragHandeler sword = Child ("Sword", inventory.gameObject).AddComponent<DragHandeler> ();
		sword.gameObject.AddComponent<CanvasGroup> ();
		// slots and invertoryText are private, so reflection fills them as a scene would.
		typeof (Invertory).GetField ("slots", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (inventory, slots.transform);
		typeof (Invertory).GetField ("invertoryText", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (inventory, text);
		Frames (1);
		// One frame builds the text from what the slots hold, so far only Shield.
		Assert.Equal ("Shield - ", text.text);
		foreach (Slot taken in new[] { full, null }) {
			Drag (sword, taken);
			// A refused drop, on the full slot or on none, sends the sword back under the
			// inventory at its old position, the origin.
			Assert.Equal ((inventory.transform, new Vector3 ()), (sword.transform.parent, sword.transform.position));
		}
		Drag (sword, empty);
		// The empty slot takes the sword at the pointer's position, and the text lists the held
		// items in slot order, Sword then Shield.
		Assert.Equal ((empty.transform, new Vector3 (5, 5, 0)), (sword.transform.parent, sword.transform.position));
		Assert.Equal ("Sword - Shield - ", text.text);
	}
}
