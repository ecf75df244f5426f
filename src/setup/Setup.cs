/*
 * A ScriptableObject that holds leaderboard, ad unit, store URL and coin settings, each with a
 * default. The private static Instance loads the Setup asset from Resources on first use, or
 * creates a blank instance if there is none, and caches it. Each static getter returns the
 * PlayerPrefs value when its key exists and falls back to the Instance field otherwise. The value
 * setters write both PlayerPrefs and the shared Instance, not the object they are called on, so a
 * set value wins in later gets.
 */
using System;
using UnityEngine;

namespace setup{

	public class Setup : ScriptableObject
	{
		public GameObject Loadsetup;
		Store storein;


		public string Test1;

		/// <summary>
		/// Resources.Load is given only this name without an extension, so the asset is expected as
		/// Setup.asset at the root of a Resources folder.
		/// </summary>
		const string cbSettingsAssetName = "Setup";
		const string cbSettingsPath = "Resources";
		const string cbSettingsAssetExtension = ".asset";
		
		const string IOSLeaderboard1Default = "com.example.oneway";
		const string IOSLeaderboard2Default = "com.example.twoway";
		const string IOSLeaderboard3Default = "com.example.timed";
		const string AndroidLeaderboard1Default = "com.example.oneway";
		const string AndroidLeaderboard2Default = "com.example.twoway";
		const string AndroidLeaderboard3Default = "com.example.timed";
		const string GoogleAdsIOSDefault = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		const string GoogleAdsAndroidDefault = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		const string IOSURLDefault = "https://itunes.apple.com/app/idYOUR_ID";
		const string AndroidURLDefault = "market://details?id=YOUR_ID";
		const float CoinAmountDefault = 5000;
		
		
		const string exampleCredentialsWarning = "";
		
		/// <summary>
		/// Static, so the warning is logged at most once for all Setup objects.
		/// </summary>
		private static bool credentialsWarning = false;
		
		private static Setup instance;

		[SerializeField]
		public bool isLoggingEnabled;

		[SerializeField]
		public int selectedAndroidPlatformIndex;
		
		[SerializeField]
		public string[] androidPlatformLabels = new string[] { String.Empty, String.Empty };

		/// <summary>
		/// Gets the setup.
		/// </summary>
		/// <value>The instance.</value>
		private static Setup Instance {
			get {
				// Unity's null check also treats a destroyed object as null, so a destroyed cached
				// asset is loaded again on the next access.
				if (instance == null)
				{
					instance = Resources.Load(cbSettingsAssetName) as Setup;
					if(instance == null)
					{
						// The new instance takes its values from the field initializers and is not
						// saved as an asset, so fallbacks return the Default constants; for
						// example, getCoinAmount gives 5000.
						instance = ScriptableObject.CreateInstance<Setup>();
					}
				}
				return instance;
			}
		}
		

		/// <summary>
		/// Initializers copy the Default constants into new objects, and values serialized in a
		/// loaded asset replace them.
		/// </summary>
		[SerializeField]
		public string IOSLeaderboard1 = IOSLeaderboard1Default;
		[SerializeField]
		public string IOSLeaderboard2 = IOSLeaderboard2Default;
		[SerializeField]
		public string IOSLeaderboard3 = IOSLeaderboard3Default;
		[SerializeField]
		public string AndroidLeaderboard1 = AndroidLeaderboard1Default;
		[SerializeField]
		public string AndroidLeaderboard2 = AndroidLeaderboard2Default;
		[SerializeField]
		public string AndroidLeaderboard3 = AndroidLeaderboard3Default;
		[SerializeField]
		public string GoogleAdsIOS = GoogleAdsIOSDefault;
		[SerializeField]
		public string GoogleAdsAndroid = GoogleAdsAndroidDefault;
		[SerializeField]
		public string IOSURL = IOSURLDefault;
		[SerializeField]
		public string AndroidURL = AndroidURLDefault;
		[SerializeField]
		public float CoinAmount = CoinAmountDefault;

		public string[] AndroidPlatformLabels {
			get {
				return androidPlatformLabels;
			}
			set {
				// Equals on arrays compares references, so a different array with the same
				// contents still replaces the old one and calls DirtyEditor.
				if (!androidPlatformLabels.Equals(value)) {
					androidPlatformLabels = value;
					DirtyEditor();
				}
			}
		}
		
		public void SetAndroidPlatformIndex(int index) {
			// An unchanged index skips both the write and the DirtyEditor call.
			if (selectedAndroidPlatformIndex != index) {
				selectedAndroidPlatformIndex = index;
				DirtyEditor();
			}
		}

		void Start () {

			} 


		public void SetIOSLeaderboard1(string id){
			PlayerPrefs.SetString("IOSLeaderboard1",id);
			// Only this setter calls Save, which writes the prefs to disk at once. The other
			// setters leave that to Unity's own save when the application quits.
			PlayerPrefs.Save();
			Setup.Instance.IOSLeaderboard1 = id;
			DirtyEditor();
		}
		public static string getIOSLeaderboard1(){
			// Any stored value wins, whatever the asset holds. After SetIOSLeaderboard1 with
			// "abc", this returns "abc" until the key is deleted.
			if (PlayerPrefs.HasKey("IOSLeaderboard1")){
				return PlayerPrefs.GetString("IOSLeaderboard1");
			}
			// Instance is static, so the getters work without a Setup reference and cause the
			// Resources load the first time they fall back.
			return Instance.IOSLeaderboard1;
		}


		public void SetIOSLeaderboard2(string id){
			Setup.Instance.IOSLeaderboard2 = id;
			PlayerPrefs.SetString("IOSLeaderboard2",id);
			DirtyEditor();
		}
		public static string getIOSLeaderboard2(){
			if (PlayerPrefs.HasKey("IOSLeaderboard2")){
				return PlayerPrefs.GetString("IOSLeaderboard2");
			}
			return Instance.IOSLeaderboard2;
		}

		public void SetIOSLeaderboard3(string id){
			PlayerPrefs.SetString("IOSLeaderboard3",id);
			Setup.Instance.IOSLeaderboard3 = id;
			DirtyEditor();
		}
		public static string getIOSLeaderboard3(){
			if (PlayerPrefs.HasKey("IOSLeaderboard3")){
				return PlayerPrefs.GetString("IOSLeaderboard3");
			}
			return Instance.IOSLeaderboard3;
		}

		public void SetAndroidLeaderboard1(string id){
			PlayerPrefs.SetString("AndroidLeaderboard1",id);
			Setup.Instance.AndroidLeaderboard1 = id;
			DirtyEditor();
		}
		public static string getAndroidLeaderboard1(){
			if (PlayerPrefs.HasKey("AndroidLeaderboard1")){
				return PlayerPrefs.GetString("AndroidLeaderboard1");
			}
			return Instance.AndroidLeaderboard1;
		}

		public void SetAndroidLeaderboard2(string id){
			PlayerPrefs.SetString("AndroidLeaderboard2",id);
			Setup.Instance.AndroidLeaderboard2 = id;
			DirtyEditor();
		}
		public static string getAndroidLeaderboard2(){
			if (PlayerPrefs.HasKey("AndroidLeaderboard2")){
				return PlayerPrefs.GetString("AndroidLeaderboard2");
			}
			return Instance.AndroidLeaderboard2;
		}

		public void SetAndroidLeaderboard3(string id){
			PlayerPrefs.SetString("AndroidLeaderboard3",id);
			Setup.Instance.AndroidLeaderboard3 = id;
			DirtyEditor();
		}
		public static string getAndroidLeaderboard3(){
			if (PlayerPrefs.HasKey("AndroidLeaderboard3")){
				return PlayerPrefs.GetString("AndroidLeaderboard3");
			}
			return Instance.AndroidLeaderboard3;
		}

		public void SetGoogleAdsIOS(string id){
			PlayerPrefs.SetString("GoogleAdsIOS",id);
			Setup.Instance.GoogleAdsIOS = id;
			DirtyEditor();
		}
		public static string getGoogleAdsIOS(){
			if (PlayerPrefs.HasKey("GoogleAdsIOS")){
				return PlayerPrefs.GetString("GoogleAdsIOS");
			}
			return Instance.GoogleAdsIOS;
		}

		public void SetGoogleAdsAndroid(string id){
			PlayerPrefs.SetString("GoogleAdsAndroid",id);
			Setup.Instance.GoogleAdsAndroid = id;
			DirtyEditor();
		}
		public static string getGoogleAdsAndroid(){
			if (PlayerPrefs.HasKey("GoogleAdsAndroid")){
				return PlayerPrefs.GetString("GoogleAdsAndroid");
			}
			return Instance.GoogleAdsAndroid;
		}

		public void SetIOSURL(string id){
			PlayerPrefs.SetString("IOSURL",id);
			Setup.Instance.IOSURL = id;
			DirtyEditor();
		}
		public static string getIOSURL(){
			if (PlayerPrefs.HasKey("IOSURL")){
				return PlayerPrefs.GetString("IOSURL");
			}
			return Instance.IOSURL;
		}

		public void SetAndroidURL(string id){
			PlayerPrefs.SetString("AndroidURL",id);
			Setup.Instance.AndroidURL = id;
			DirtyEditor();
		}
		public static string getAndroidURL(){
			if (PlayerPrefs.HasKey("AndroidURL")){
				return PlayerPrefs.GetString("AndroidURL");
			}
			return Instance.AndroidURL;
		}
		
		public void SetCoinAmount(float id){
			// Stored under the prefs key dollar, not the field name. getCoinAmount reads the same
			// key with GetFloat, which matches this SetFloat.
			PlayerPrefs.SetFloat("dollar",id);
			Setup.Instance.CoinAmount = id;
			DirtyEditor();
		}
		

		public static float getCoinAmount(){
			if (PlayerPrefs.HasKey("dollar")){
				return PlayerPrefs.GetFloat("dollar");
			}
			return Instance.CoinAmount;
		}

		private static void DirtyEditor() {
		}

		private static void CredentialsWarning()
		{                
			// The flag is set before logging and never cleared, so later calls log nothing.
			if(!credentialsWarning)
			{
				credentialsWarning = true;     
				Debug.LogWarning(exampleCredentialsWarning);
			}
		}
	}
}
