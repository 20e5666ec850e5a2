/*
 * On start, asks ConsoliAds to show the ad numbered ADNumber.
 */
using UnityEngine;

public class AdsShow : MonoBehaviour {
	public int ADNumber;

	void Start()
	{
		ConsoliAds.Instance.ShowAd (ADNumber);
	}
}
