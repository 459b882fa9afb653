/*
 * Runs the end-of-level screen. Start reads the category and level index from the scene name,
 * passes the category to the level controller, and shows a notice when the next level's stored
 * flag is still false. Each frame, Update shows the headshots gained since Start and checks the
 * stored headshot total against fixed tiers to list newly reached weapons once. adShow shows an ad
 * on a random roll.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameFinishPanel : MonoBehaviour {

	public Text headShotTxt;
	public GameObject levelPanel ,weaponPanel;
	public Text finishOpenLevel,FinishOpenWeapon,levelCountTxt;
	public int levelCount,levelCategory,startHeadShot,levelHeadShot;
	/// <summary>
	/// Each string is both a PlayerPrefs key and the text shown. Index i belongs to the i-th
	/// headshot tier in Update.
	/// </summary>
	private string[] weapon = {"DEAGLE OPEN","G18 OPEN","G36 OPEN","M4 OPEN"};
	public bool[] levels;
	public gameLevelControl _gameControl;

	// Use this for initialization
	void Start () {
	
		StartApp.StartAppWrapper.loadAd();
		StartApp.StartAppWrapper.addBanner( StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP );

		weaponPanel.SetActive(false);
		FinishOpenWeapon.text = String.Empty;

		startHeadShot = PlayerPrefs.GetInt ("headShotCount", 0);
		levelPanel.SetActive (false);
		// The scene name must have integer parts at positions 1 and 2. For example, "L_2_5" gives
		// category 2 and index 5. Fewer parts or non-numeric parts make Split or Parse throw.
		string[] strarr = Application.loadedLevelName.Split('_');
		levelCount = int.Parse (strarr[2]);
		levelCategory = int.Parse (strarr[1]);

		// The display is 1-based, so index 5 shows "6".
		levelCountTxt.text = (levelCount+1) + String.Empty;
		_gameControl.levelTur = levelCategory;

		// Each category holds 14 flags. The panel shows when the next level's flag is false; the
		// last level has no next one.
		levels = PlayerPrefsX.GetBoolArray ("levelLocked"+levelCategory,false,14);
		if (levels.Length > levelCount+1 && !levels [levelCount+1]) {
			levelPanel.SetActive (true);
			finishOpenLevel.text =  (levelCount+2)+". Level Open";
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Subtracting the total saved in Start limits the count to headshots made while this
		// screen exists.
		levelHeadShot = (PlayerPrefs.GetInt ("headShotCount", 0)-startHeadShot);
		headShotTxt.text = levelHeadShot + " HEADSHOTS";

		// The tiers are disjoint ranges, so each frame only the tier holding the current total is
		// checked. Creating the key makes later frames and later screens skip that weapon.
		if (PlayerPrefs.GetInt ("headShotCount", 0) >= 60 && PlayerPrefs.GetInt ("headShotCount", 0)<100) {
			if(!PlayerPrefs.HasKey(weapon[0]))
			{
				PlayerPrefs.SetInt(weapon[0],0);
				weaponPanel.SetActive(true);
				FinishOpenWeapon.text = weapon[0];
			}

		} else if (PlayerPrefs.GetInt ("headShotCount", 0) >= 100 && PlayerPrefs.GetInt ("headShotCount", 0)<120) {

			if(!PlayerPrefs.HasKey(weapon[1]))
			{
				PlayerPrefs.SetInt(weapon[1],0);
				weaponPanel.SetActive(true);
				// A weapon listed earlier on this screen stays, and the new one goes on its own
				// line. The text starts empty from Start.
				if(FinishOpenWeapon.text != String.Empty)
				{
					FinishOpenWeapon.text += "\n"+weapon[1];
				}
				else
				{
					FinishOpenWeapon.text = weapon[1];
				}
			}
		}
		else if (PlayerPrefs.GetInt ("headShotCount", 0) >= 120 && PlayerPrefs.GetInt ("headShotCount", 0)<200) {
			if(!PlayerPrefs.HasKey(weapon[2]))
			{
				PlayerPrefs.SetInt(weapon[2],0);
				weaponPanel.SetActive(true);
				if(FinishOpenWeapon.text != String.Empty)
				{
					FinishOpenWeapon.text += "\n"+weapon[2];
				}
				else
				{
					FinishOpenWeapon.text = weapon[2];
				}
			}
		}
		else if (PlayerPrefs.GetInt ("headShotCount", 0) >= 200) {
			if(!PlayerPrefs.HasKey(weapon[3]))
			{
				PlayerPrefs.SetInt(weapon[3],0);
				weaponPanel.SetActive(true);
				if(FinishOpenWeapon.text != String.Empty)
				{
					FinishOpenWeapon.text += "\n"+weapon[3];
				}
				else
				{
					FinishOpenWeapon.text = weapon[3];
				}
			}
		}
	}

	public void adShow()
	{
		// Range with ints excludes the upper bound, so r is 0 to 19 and r <= 10 shows the ad 11
		// times in 20. A new ad loads right after for the next call.
		int r = UnityEngine.Random.Range (0, 20);
		if (r <= 10) {
			StartApp.StartAppWrapper.showAd ();
			StartApp.StartAppWrapper.loadAd();
		}
	}
}
