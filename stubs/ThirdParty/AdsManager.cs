// Stands in for the ad networks' manager: each call is written to the log; no ad is shown.
using UnityEngine;

public class AdsManager
{
	static AdsManager instance;
	public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }

	public void ShowBannerAtTop() { Engine.Log("ads", "ShowBannerAtTop"); }
	public void HideBanner() { Engine.Log("ads", "HideBanner"); }
	public void ShowUnityAddAndHeyzapp() { Engine.Log("ads", "ShowUnityAddAndHeyzapp"); }
	public void ShowUnityAddAndAdmob() { Engine.Log("ads", "ShowUnityAddAndAdmob"); }
}
