// Stand-in for the AdMob interstitial plug-in: it loads one ad and "shows" it by printing a line,
// and neither loads nor shows once the ad removal was bought.
using UnityEngine;

public class ADadmob : MonoBehaviour
{
	bool loaded;

	public void LoadInterstitialAd ()
	{
		loaded = !GameData.IsRemoveadPurchased;
	}

	public void ShowInterstitialAd ()
	{
		if (loaded && !GameData.IsRemoveadPurchased) {
			loaded = false;
			print ("Interstitial ad shown");
		}
	}
}
