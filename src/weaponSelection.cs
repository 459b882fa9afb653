/*
 * Drives a weapon picker with two three-slot groups, semi and auto. Each list holds sprite
 * indices, and element 0 is the selected weapon. setWeapon saves both selections, drawing element
 * 0 as the current image and elements 1 and 2 on the two alternate buttons. Picking an alternate
 * swaps it into element 0. Weapon buttons unlock by saved head-shot count, checked on Start and
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class weaponSelection : MonoBehaviour
{
	public int selectSemiAuto = 1;
	public int[] semiList = {0, 2,3};
	public int[] autoList = {1,4, 5};

	public int selectSemiWeapon;
	public Sprite[] selectedImage;
	public Sprite[] buttonImage;
	public Image semi,auto;
	public Image[] semiButton,autoButton;
	public Button[] btnWeapon;
	public GameObject[] lockImage;


	
	void Start ()
	{
		// All buttons are locked first; thresholds of 60, 100, 120 and 200 head shots then unlock
		// the first 1 to 4 buttons.
		weaponLockControl (0);
		
		if(PlayerPrefs.GetInt("headShotCount",0) >= 60 && PlayerPrefs.GetInt("headShotCount",0) < 100) {
			weaponLockControl(1);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 100 && PlayerPrefs.GetInt("headShotCount",0) < 120) {
			weaponLockControl(2);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 120 && PlayerPrefs.GetInt("headShotCount",0) < 200) {
			weaponLockControl(3);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 200) {
			weaponLockControl(4);
		}
		
		// Restores saved choices by finding their positions and swapping each to the front; an
		// unmatched saved value leaves position 0, so its swap does nothing.
		if(PlayerPrefs.HasKey("selectSemi") || PlayerPrefs.HasKey("selectAuto")) {
			int _semiCount = 0,_autoCount=0;
			for(int i=0;i<3;i++) {
				if(PlayerPrefs.GetInt("selectSemi",0) == semiList[i]) {
					_semiCount = i;
				}
				if(PlayerPrefs.GetInt("selectAuto",0) == autoList[i])  {
					_autoCount = i;
				}
			}
			semiList = changeArray (semiList, 0, _semiCount);
			autoList = changeArray (autoList, 0, _autoCount);
			setWeapon();
		} else {
			setWeapon();
		}
	}

	public void weaponLockControl (int controlCount) {
		// Buttons with an index below controlCount are enabled and their lock icon hidden;
		// lockImage must be at least as long as btnWeapon.
		for(int i=0;i<btnWeapon.Length;i++) {
			if(i<controlCount) {
				btnWeapon[i].interactable = true;
				lockImage[i].SetActive(false);
			} else {
				btnWeapon[i].interactable = false;
				lockImage[i].SetActive(true);
			}
		}
	}

	public void setWeapon() {
		PlayerPrefs.SetInt ("selectSemi", semiList [0]);
		PlayerPrefs.SetInt ("selectAuto", autoList [0]);
		semi.sprite = selectedImage [semiList [0]];
		auto.sprite = selectedImage [autoList [0]];
		semiButton [0].sprite = selectedImage [semiList [1]];
		semiButton [1].sprite = selectedImage [semiList [2]];
		autoButton [0].sprite = selectedImage [autoList [1]];
		autoButton [1].sprite = selectedImage [autoList [2]];
	}
		
		
	
	void Update ()
	{
		selectSemiWeapon = PlayerPrefs.GetInt ("selectSemi", 0);
		selectSemiAuto = PlayerPrefs.GetInt ("selectAuto", 0);
		if (PlayerPrefs.GetInt ("headShotCount", 0) < 60) {
			weaponLockControl(0);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 60 && PlayerPrefs.GetInt("headShotCount",0) < 100) {
			weaponLockControl(1);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 100 && PlayerPrefs.GetInt("headShotCount",0) < 120) {
			weaponLockControl(2);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 120 && PlayerPrefs.GetInt("headShotCount",0) < 200) {
			weaponLockControl(3);
		} else if(PlayerPrefs.GetInt("headShotCount",0) >= 200) {
			weaponLockControl(4);
		}
	}

	/// <summary>
	/// count is a list position, 1 or 2 for the alternate buttons; e.g. semiList {0,2,3} with count
	/// 2 becomes {3,2,0}.
	/// </summary>
	public void selectItemSemi (int count) {
		semiList = changeArray (semiList, 0, count);
		setWeapon ();
	}
	public void selectItemAuto (int count) {
		autoList = changeArray (autoList, 0, count);
		setWeapon ();
	}
	
	/// <summary>
	/// Swaps two entries in place and returns the same array.
	/// </summary>
	public int[]changeArray(int[] _arr, int indis1, int indis2) {
		int x;
		x = _arr [indis1];
		_arr [indis1] = _arr [indis2];
		_arr [indis2] = x;
		return _arr;
	}
}
