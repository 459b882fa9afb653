/*
 * Shows or hides this object's children according to the saved quality setting (default 1),
 * applied on Awake or again through activeChange.
 */
using UnityEngine;

public class qualityGameChange : MonoBehaviour
{
	public int qualityCount;
	public bool isAllActive = true;
	public int activeObjectCount = 10;

	void Awake ()
	{
		activeChange ();
	}

	void Update ()
	{
	
	}

	public void setQualityModel ()
	  {
		// In all mode, quality 1 or 2 shows every child, 0 hides them all, and any other value
		// changes nothing.
		if (isAllActive) {
			foreach (Transform child in transform) {
				if (qualityCount == 2 || qualityCount == 1) {
					child.gameObject.SetActive(true);
				} else if (qualityCount == 0) {
					child.gameObject.SetActive(false);
				}
			}
		} else {
			// In partial mode, only quality 2 shows children, each with a 2-in-4 chance and up to
			// activeObjectCount; 0 or 1 hides all.
			int activeCount = 0;
			foreach (Transform child in transform) {
				if(qualityCount == 2) {
					if(activeCount < activeObjectCount && Random.Range(0,4) < 2) {
						child.gameObject.SetActive(true);
						activeCount++;
					} else {
						child.gameObject.SetActive(false);
					}
				} else if(qualityCount == 0 || qualityCount == 1) {
					child.gameObject.SetActive(false);
				}
			}
		}
	}

	public void activeChange ()
	{
		qualityCount = PlayerPrefs.GetInt ("quality", 1);
		setQualityModel ();
	}
}
