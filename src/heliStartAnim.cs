/*
 * Once the object at "targetObj/Camera" is inactive, each frame sets the root Animator's start
 * flag and 1-based level number. Volume always follows the stored gameVolume, which defaults to
 * 0.4.
 */
using UnityEngine;

public class heliStartAnim : MonoBehaviour {

	public GameObject cameraTarget;
	public int levelCount;
	public Animator anim;
	// Use this for initialization
	void Start () {
		string[] strarr = Application.loadedLevelName.Split('_');
		levelCount = int.Parse (strarr[2]);

		cameraTarget = GameObject.Find ("targetObj/Camera");
	}
	
	// Update is called once per frame
	void Update () {
		if (!cameraTarget.activeSelf) {
			anim = transform.root.gameObject.GetComponent<Animator> ();
			anim.SetBool ("isStart", true);
			anim.SetInteger ("levelCount", levelCount + 1);

		}
		audio.volume = PlayerPrefs.GetFloat ("gameVolume", 0.4f);
	}
}
