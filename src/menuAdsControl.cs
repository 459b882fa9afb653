/*
 * On start, adds an automatic top banner through the ad wrapper and then immediately removes it.
 */
using UnityEngine;

public class menuAdsControl : MonoBehaviour
{

	void Start ()
	{
		StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.TOP);
		StartApp.StartAppWrapper.removeBanner (StartApp.StartAppWrapper.BannerPosition.TOP); 
	}

	void Update ()
	{
	
	}
}
