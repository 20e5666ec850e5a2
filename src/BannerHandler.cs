/*
 * On start, hides the AdMob banner when BannerID is 0 and shows it when 1; any other value does
 * nothing.
 */
using UnityEngine;

public class BannerHandler : MonoBehaviour {

	public int BannerID;
	
	void Start () {

		if(BannerID == 0)
		{
			ConsoliAds.Instance.hideAdmobBanner ();
		}

		else if (BannerID == 1)
		{
			ConsoliAds.Instance.showAdmobBanner();
		}
	}
}
