/*
 * Shows the saved head-shot count, re-reading it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class headShotCount : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{
		GetComponent<Text>().text = PlayerPrefs.GetInt ("headShotCount", 0) + string.Empty;
	}
}
