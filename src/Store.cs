/*
 * Component whose public fields hold leaderboard ids, ad unit ids, store URLs and a coin amount
 * set in the inspector; its OnEnable and Update do nothing.
 */
using UnityEngine;

public class Store : MonoBehaviour {

	public string IOSLeaderboard1;
	public string IOSLeaderboard2;
	public string IOSLeaderboard3;
	public string AndroidLeaderboard1;
	public string AndroidLeaderboard2;
	public string AndroidLeaderboard3;
	public string GoogleAdsIOS;
	public string GoogleAdsAndroid;
	public string IOSURL;
	public string AndroidURL;
	public float CoinAmount;


	private void OnEnable(){
	}

	// Update is called once per frame
	void Update () {
	
	}
}
