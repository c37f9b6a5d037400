/*
 * Selects one of several hard-coded profiles of ad network ids and store links, and publishes it
 * through public static fields. Awake stores a profile key in PlayerPrefs under "UserPref", reads
 * it back, and passes it to SetAdIds and SetStoreLinks. Their switches copy the matching
 * per-profile instance fields into the statics. Other scripts read the statics, so they see the
 * chosen values only after this component's Awake has run. Before that, or for a key that no case
 * matches, the statics hold what they held before, which is an empty string at first.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour {

	
	/// <summary>
	/// Shared outputs filled by SetAdIds and SetStoreLinks. Being static, they belong to the class
	/// rather than to this component. They keep their values across scene loads and stay empty
	/// until a matching profile key has been applied.
	/// </summary>
	public static string unityGameId = string.Empty;
	public static string admobBannerId = string.Empty;
	public static string admobInterstitialId = string.Empty;
	public static string chartboostAppId = string.Empty;
	public static string chartboostAppSignature = string.Empty;
	public static string adcolonyAppId = string.Empty;
	public static string adcolonyZoneId = string.Empty;
	public static string moreAppsLink = string.Empty;
	public static string rateUsLink = string.Empty;



	/// <summary>
	/// Per-profile source values, grouped by the name suffix that doubles as the profile key. The
	/// switches below read the fields whose names carry _Android_ together with the case key, so a
	/// new profile needs its fields named to fit.
	/// </summary>
	string unityGameId_Android_SYTARA = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_SYTARA = "YOUR_ADMOB_BANNER_ID";
	string admobInterstitialId_Android_SYTARA = "YOUR_ADMOB_INTERSTITIAL_ID";
	string chartboostAppId_Android_SYTARA = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_SYTARA = "YOUR_CHARTBOOST_APP_SIGNATURE";

	string unityGameId_iOS_SYTARA = "YOUR_UNITY_GAME_ID";
	string admobBannerId_iOS_SYTARA= string.Empty;
	string admobInterstitialId_iOS_SYTARA= string.Empty;
	string chartboostAppId_iOS_SYTARA= string.Empty;
	string chartboostAppSignature_iOS_SYTARA= string.Empty;

	string moreAppsLink_Android_SYTARA = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+One";
	string rateUsLink_Android_SYTARA = "https://play.google.com/store/apps/details?id=com.example.studioone.game";

	string moreAppsLink_iOS_SYTARA = string.Empty;
	string rateUsLink_iOS_SYTARA = string.Empty;

	string unityGameId_Android_SA = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_SA = "YOUR_ADMOB_BANNER_ID";
	string admobInterstitialId_Android_SA = "YOUR_ADMOB_INTERSTITIAL_ID";
	string chartboostAppId_Android_SA = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_SA = "YOUR_CHARTBOOST_APP_SIGNATURE";

	string unityGameId_iOS_SA = "YOUR_UNITY_GAME_ID";
	string admobBannerId_iOS_SA= string.Empty;
	string admobInterstitialId_iOS_SA= string.Empty;
	string chartboostAppId_iOS_SA= string.Empty;
	string chartboostAppSignature_iOS_SA= string.Empty;

	string moreAppsLink_Android_SA = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+Two";
	string rateUsLink_Android_SA = "https://play.google.com/store/apps/details?id=com.example.studiotwo.game";
	
	string moreAppsLink_iOS_SA = string.Empty;
	string rateUsLink_iOS_SA = string.Empty;

	string unityGameId_Android_DORMENO = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_DORMENO = "YOUR_ADMOB_BANNER_ID";
	string admobInterstitialId_Android_DORMENO = "YOUR_ADMOB_INTERSTITIAL_ID";
	string chartboostAppId_Android_DORMENO = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_DORMENO = "YOUR_CHARTBOOST_APP_SIGNATURE";

	string unityGameId_iOS_DORMENO = string.Empty;
	string admobBannerId_iOS_DORMENO= string.Empty;
	string admobInterstitialId_iOS_DORMENO= string.Empty;
	string chartboostAppId_iOS_DORMENO= string.Empty;
	string chartboostAppSignature_iOS_DORMENO= string.Empty;

	string moreAppsLink_Android_DORMENO = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+Three";
	string rateUsLink_Android_DORMENO = "https://play.google.com/store/apps/details?id=com.example.studiothree.game";

	string moreAppsLink_iOS_DORMENO = string.Empty;
	string rateUsLink_iOS_DORMENO = string.Empty;

	string unityGameId_Android_GT = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_GT = "YOUR_ADMOB_BANNER_ID";
	string admobInterstitialId_Android_GT = "YOUR_ADMOB_INTERSTITIAL_ID";
	string chartboostAppId_Android_GT = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_GT = "YOUR_CHARTBOOST_APP_SIGNATURE";

	string unityGameId_iOS_GT = string.Empty;
	string admobBannerId_iOS_GT= string.Empty;
	string admobInterstitialId_iOS_GT= string.Empty;
	string chartboostAppId_iOS_GT= string.Empty;
	string chartboostAppSignature_iOS_GT= string.Empty;

	string moreAppsLink_Android_GT = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+Four";
	string rateUsLink_Android_GT = "https://play.google.com/store/apps/details?id=com.example.studiofour.game";

	string moreAppsLink_iOS_GT = string.Empty;
	string rateUsLink_iOS_GT = string.Empty;

	string unityGameId_Android_NORSAZA = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_NORSAZA = "YOUR_ADMOB_BANNER_ID";
	string admobInterstitialId_Android_NORSAZA = "YOUR_ADMOB_INTERSTITIAL_ID";
	string chartboostAppId_Android_NORSAZA = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_NORSAZA = "YOUR_CHARTBOOST_APP_SIGNATURE";

	string unityGameId_iOS_NORSAZA = string.Empty;
	string admobBannerId_iOS_NORSAZA= string.Empty;
	string admobInterstitialId_iOS_NORSAZA= string.Empty;
	string chartboostAppId_iOS_NORSAZA= string.Empty;
	string chartboostAppSignature_iOS_NORSAZA= string.Empty;

	string moreAppsLink_Android_NORSAZA = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+Five";
	string rateUsLink_Android_NORSAZA = "https://play.google.com/store/apps/details?id=com.example.studiofive.game";

	string moreAppsLink_iOS_NORSAZA = string.Empty;
	string rateUsLink_iOS_NORSAZA = string.Empty;

	/// <summary>
	/// This profile alone defines the two AdColony values. Its banner and interstitial ids are
	/// empty strings, so readers of admobBannerId and admobInterstitialId get empty strings once IG
	/// is applied.
	/// </summary>
	string unityGameId_Android_IG = "YOUR_UNITY_GAME_ID";
	string admobBannerId_Android_IG = string.Empty;
	string admobInterstitialId_Android_IG = string.Empty;
	string chartboostAppId_Android_IG = "YOUR_CHARTBOOST_APP_ID";
	string chartboostAppSignature_Android_IG = "YOUR_CHARTBOOST_APP_SIGNATURE";
	string adcolonyAppId_Android_IG = "YOUR_ADCOLONY_APP_ID";
	string adColonyZoneId_Android_IG = "YOUR_ADCOLONY_ZONE_ID";

	string unityGameId_iOS_IG = string.Empty;
	string admobBannerId_iOS_IG= string.Empty;
	string admobInterstitialId_iOS_IG= string.Empty;
	string chartboostAppId_iOS_IG= string.Empty;
	string chartboostAppSignature_iOS_IG= string.Empty;

	string moreAppsLink_Android_IG = "https://play.google.com/store/apps/developer?id=Placeholder+Studio+Six";
	string rateUsLink_Android_IG = "https://play.google.com/store/apps/details?id=com.example.studiosix.game";

	string moreAppsLink_iOS_IG = string.Empty;
	string rateUsLink_iOS_IG = string.Empty;



	/// <summary>
	/// Unity calls Awake before Start on objects in the loaded scene, so scripts that read the
	/// statics in their own Start get the selected profile. The key is written first and then read
	/// back, so the value read is the one just set here. Changing the string passed to
	/// SetUserPreferences switches every id and link at once. It must match a case label exactly,
	/// including letter case.
	/// </summary>
	void Awake(){

		///////////////////////////////////////////////////////
		///////// SET HERE USER PREFERENCES /////////////////
		///////////////////////////////////////////////////////

		SetUserPreferences("IG");
		
		///////////////////////////////////////////////////////

		SetAdIds(GetUserPreferences());
		// Reads the preference a second time instead of reusing the first result. Nothing is
		// written between the two reads, so both return the same key, and ids and links come from
		// the same profile.
		SetStoreLinks(GetUserPreferences());


	}

	/// <summary>
	/// PlayerPrefs keeps the key across sessions. Awake overwrites it on every launch before
	/// reading, so an earlier session's value never reaches the switches.
	/// </summary>
	void SetUserPreferences(string _user){
		PlayerPrefs.SetString("UserPref", _user);
	}

	/// <summary>
	/// Returns an empty string when no "UserPref" key is stored. No switch case matches that, so
	/// the statics would keep their current values.
	/// </summary>
	string GetUserPreferences(){
		return PlayerPrefs.GetString("UserPref", string.Empty);
	}

	/// <summary>
	/// Set any additional ids that require information.
	/// </summary>
	void SetAdIds(string _userPref){
		// Matches the key exactly and case-sensitively. There is no default case, so an unknown
		// key leaves every static as it was. Cases other than IG do not touch the two AdColony
		// statics, so those remain empty unless IG has been applied.
		switch (_userPref) {
		case "SYTARA":
			unityGameId = unityGameId_Android_SYTARA;
			admobBannerId = admobBannerId_Android_SYTARA;
			admobInterstitialId = admobInterstitialId_Android_SYTARA;
			chartboostAppId = chartboostAppId_Android_SYTARA;
			chartboostAppSignature = chartboostAppSignature_Android_SYTARA;
			break;
		case "SA":
			unityGameId = unityGameId_Android_SA;
			admobBannerId = admobBannerId_Android_SA;
			admobInterstitialId = admobInterstitialId_Android_SA;
			chartboostAppId = chartboostAppId_Android_SA;
			chartboostAppSignature = chartboostAppSignature_Android_SA;
			break;
		case "DORMENO":
			unityGameId = unityGameId_Android_DORMENO;
			admobBannerId = admobBannerId_Android_DORMENO;
			admobInterstitialId = admobInterstitialId_Android_DORMENO;
			chartboostAppId = chartboostAppId_Android_DORMENO;
			chartboostAppSignature = chartboostAppSignature_Android_DORMENO;
			break;
		case "GT":
			unityGameId = unityGameId_Android_GT;
			admobBannerId = admobBannerId_Android_GT;
			admobInterstitialId = admobInterstitialId_Android_GT;
			chartboostAppId = chartboostAppId_Android_GT;
			chartboostAppSignature = chartboostAppSignature_Android_GT;
			break;
		case "NORSAZA":
			unityGameId = unityGameId_Android_NORSAZA;
			admobBannerId = admobBannerId_Android_NORSAZA;
			admobInterstitialId = admobInterstitialId_Android_NORSAZA;
			chartboostAppId = chartboostAppId_Android_NORSAZA;
			chartboostAppSignature = chartboostAppSignature_Android_NORSAZA;
			break;
		case "IG":
			unityGameId = unityGameId_Android_IG;
			admobBannerId = admobBannerId_Android_IG;
			admobInterstitialId = admobInterstitialId_Android_IG;
			chartboostAppId = chartboostAppId_Android_IG;
			chartboostAppSignature = chartboostAppSignature_Android_IG;
			adcolonyAppId = adcolonyAppId_Android_IG;
			adcolonyZoneId = adColonyZoneId_Android_IG;
			break;
		}
	}


	/// <summary>
	/// Uses the same keys as SetAdIds, so a new profile must be added to both switches for its ids
	/// and links to take effect together. An unmatched key leaves both links unchanged, empty at
	/// first.
	/// </summary>
	void SetStoreLinks(string _userPref){
		switch (_userPref) {
		case "SYTARA":
			moreAppsLink = moreAppsLink_Android_SYTARA;
			rateUsLink = rateUsLink_Android_SYTARA;
			break;
		case "SA":
			moreAppsLink = moreAppsLink_Android_SA;
			rateUsLink = rateUsLink_Android_SA;
			break;
		case "DORMENO":
			moreAppsLink = moreAppsLink_Android_DORMENO;
			rateUsLink = rateUsLink_Android_DORMENO;
			break;
		case "GT":
			moreAppsLink = moreAppsLink_Android_GT;
			rateUsLink = rateUsLink_Android_GT;
			break;
		case "NORSAZA":
			moreAppsLink = moreAppsLink_Android_NORSAZA;
			rateUsLink = rateUsLink_Android_NORSAZA;
			break;
		case "IG":
			moreAppsLink = moreAppsLink_Android_IG;
			rateUsLink = rateUsLink_Android_IG;
			break;
		}
	}

}
