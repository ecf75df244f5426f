using UnityEngine;
using ChartboostSDK;

public class ReklamScript : MonoBehaviour
{
	/// <summary>
	/// Shows the interstitial the menu cached, unless no-ads was bought.
	/// </summary>
	public static void InsterstitialGoster ()
	{
		if (Shared.Instance.isRemoveAdsDone () != 1) {
			Chartboost.showInterstitial (CBLocation.Default);
		}
	}
}
