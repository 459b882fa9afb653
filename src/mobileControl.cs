using UnityEngine;

public class mobileControl : MonoBehaviour
{
	// gameControl sends true while the GUI is hidden, and false when it shows again.
	public bool isStop;

	public void isStopChange (bool _isStop) {
		isStop = _isStop;
	}
}
