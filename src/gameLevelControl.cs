/*
 * Builds the level-select page for one tour. It loads that tour's saved unlock flags and always
 * unlocks the first level. It then finds buttons named "#1Level", "#2Level" and so on anywhere
 * under this object, and shows only the unlocked ones. Selecting a level shows a loading panel and
 * loads the matching scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameLevelControl : MonoBehaviour
{
	public int levelTur;
	public bool[] levelLocked;
	public GameObject[] _button;
	public GameObject changePanel;

	public static GameObject getChildGameObject(GameObject fromGameObject, string withName) {
		Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>(true);
		// The search includes inactive children and returns the first name match, or null if none
		// matches.
		foreach (Transform t in ts) if (t.gameObject.name == withName) return t.gameObject;
		return null;
	}
	
	void Start ()
	{
		levelLocked = PlayerPrefsX.GetBoolArray ("levelLocked" + levelTur, false, 14);
		if(!levelLocked[0]) {
			levelLocked[0] = true;
			PlayerPrefsX.SetBoolArray("levelLocked" + levelTur, levelLocked);
		}
		for (int i=0; i<_button.Length; i++) {
			_button [i] = getChildGameObject (gameObject, "#" + (i + 1) + "Level");
		}
		for (int i=0;i<_button.Length;i++) {
			if (levelLocked [i]) {
				_button [i].SetActive (true);
			} else {
				_button [i].SetActive (false);
			}
		}
		StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
		StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.TOP); 
	}

	void Update ()
	{
	
	}

	public void levelSelect (int i) {
		if (changePanel) {
			changePanel.SetActive (true);
		} else {
			// The fallback takes the root child whose index is this object's child count plus one.
			changePanel = gameObject.transform.root.GetChild(transform.childCount + 1).gameObject;
			changePanel.SetActive (true);
		}
		Application.LoadLevel ("cityZombi_" + levelTur + "_" +i);
	}
}
