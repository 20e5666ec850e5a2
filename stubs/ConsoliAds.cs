// Stand-in for the ConsoliAds ad SDK: reaches no network, only records the ads asked for and the banner's state.
using System.Collections.Generic;

public class ConsoliAds {
	public static ConsoliAds Instance = new ConsoliAds();
	public List<int> shown = new List<int>();
	public bool bannerUp;

	public void ShowAd(int id) { shown.Add(id); }
	public void showAdmobBanner() { bannerUp = true; }
	public void hideAdmobBanner() { bannerUp = false; }
}
