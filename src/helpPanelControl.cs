/*
 * Shows a help panel only until the player clicks next, which sets a saved first-login flag.
 */
using UnityEngine;

public class helpPanelControl : MonoBehaviour
{
	void Awake() {
		if (PlayerPrefsX.GetBool ("isFirstLogin", false)) {
			Destroy(this.gameObject);
		}
	}
	void Update ()
	{
	}
	
	public void nextClick() {
		Destroy(this.gameObject);
		PlayerPrefsX.SetBool ("isFirstLogin", true);
	}
}
