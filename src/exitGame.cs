/*
 * Loads an ad on start and quits the app when the ad wrapper's back-press call returns false.
 */
using UnityEngine;

public class exitGame : MonoBehaviour
{
	void Start ()
	{
		StartApp.StartAppWrapper.loadAd ();
	}

	void Update ()
	{
	
	}

	void exit() {
		Application.Quit ();
	}

	public void exitButton() {
		if (!StartApp.StartAppWrapper.onBackPressed (gameObject.name)) {
			exit();
		}
	}
}
