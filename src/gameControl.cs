/*
 * Runs the in-level pause, settings, win and lose flow by toggling panels, gameplay controls and
 * time scale. gameFinish only sets flags; Update then reopens the finish or lose panel every frame
 * while they hold. Opening the finish panel also unlocks the next level in a saved bool array
 * keyed by the level's tour number. Either end panel requests an ad only once per scene load,
 * through the sendAds latch.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameControl : MonoBehaviour
{
	public bool isPause;
	public GameObject[] control;
	public GameObject pausePanel;
	public GameObject finishPanel;
	public GameObject losePanel;
	public GameObject settingPanel;
	bool isFinishOpen;
	bool isLoseOpen;
	public bool isFinishGame,isLoseGame;
	bool sendAds;
	public GameObject activeLoading;
	void Awake() {
		Time.timeScale = 1;
	}

	void Update ()
	{

		if (isFinishGame) {
			openFinishPanel ();
		} else if (isLoseGame) {
			openLosePanel ();
		}
	}

	public void openPausePanel(bool pause) {
		isPause = pause;
		if (pause) {
			// A near-zero rather than zero time scale slows gameplay almost to a stop.
			Time.timeScale = 0.00001f;
		} else {
			Time.timeScale = 1;
		}
		closeOpenGUI (!pause);
		closeOpenPanel (pause, pausePanel);
	}

	public void openFinishPanel() {
		// Scene names are split as prefix_tour_level, e.g. "cityZombi_2_5" gives tour 2 and level
		// 5, which unlocks index 6.
		string[] split = Application.loadedLevelName.Split ('_');
		int levelCorunt = int.Parse (split [2]);
		int levelTur = int.Parse (split [1]);
		bool[] levelLocked = PlayerPrefsX.GetBoolArray ("levelLocked" + levelTur, false, 14);
		// The length check keeps the last level from indexing past the 14-entry array.
		if(levelLocked.Length > levelCorunt + 1) {
			if(!levelLocked [levelCorunt + 1]) {
				levelLocked [levelCorunt + 1] = true;
				PlayerPrefsX.SetBoolArray ("levelLocked" + levelTur, levelLocked);
			}
		}
		isPause = true;
		closeOpenGUI (false);
		closeOpenPanel (true, finishPanel);
		if (!sendAds) {
			sendAds = true;
			GameObject.Find ("Canvas").GetComponent ("GameFinishPanel").SendMessage ("adShow");
		}
	}
	public void openLosePanel() {
		isPause = true;
		closeOpenGUI (false);
		closeOpenPanel (true, losePanel);
		if (!sendAds) {
			sendAds = true;
			GameObject.Find ("Canvas").GetComponent ("GameFinishPanel").SendMessage ("adShow");
		}
	}
	public void openSettingsPanel(bool _settings) {
		if (_settings) {
			Time.timeScale = 0.00001f;
		} else {
			Time.timeScale = 1;
		}
		isPause = true;
		closeOpenGUI (!_settings);
		closeOpenPanel (_settings, settingPanel);
	}
	void closeOpenGUI(bool isOpen) {
		// Tells the mobile controls to stop whenever the GUI is hidden.
		GameObject.Find ("MobileControl").GetComponent ("mobileControl").SendMessageUpwards ("isStopChange", !isOpen, SendMessageOptions.DontRequireReceiver);
		for(int i=0;i<control.Length;i++) {
			control [i].SetActive (isOpen);
		}
	}
	void closeOpenPanel(bool isOpen,GameObject panel) {
		panel.SetActive (isOpen);
	}

	public void gameFinish(bool _isWin) {
		if (_isWin) {
			isFinishGame = true;
			isLoseGame = false;
		} else {
			isLoseGame = true;
			isFinishGame = false;
		}

	}

	public void restartGame() {
		activeLoading.SetActive (true);
		 Application.LoadLevel (Application.loadedLevelName);
	}

	public void menuPanel() {
		activeLoading.SetActive (true);
		Application.LoadLevel ("Menu");
	}
}
