/*
 * Static helpers that gate ads on a "RemoveAds" PlayerPrefs flag, call static methods of a Java
 * class on Android, open rate and mailto links, and send screen names to two analytics services.
 * removeAds writes the flag and hides visible ads. showAd and showBanner read the flag through
 * areAdsRemoved before calling ConsoliAds.Instance, so the choice persists between launches.
 */
using UnityEngine;
public class ConsoliPELDERIXUtills {
	static string fullClassName = "com.pelderix.consoligssutils.Utills";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	
	/// <summary>
	/// The Java exit dialog is requested first, then ad index 0 goes through showAd, so that ad is
	/// still skipped once ads are removed.
	/// </summary>
	public static void showExitAd() {
		AndroidJavaClass androidJavaClass = new AndroidJavaClass(fullClassName);
		if (androidJavaClass != null) {
			androidJavaClass.CallStatic("showExitDialog");
		}
		showAd (0);
	}

	public static void removeAds(){
		// The flag is written before hiding, so every later showAd or showBanner call sees it.
		PlayerPrefs.SetInt ("RemoveAds", 1);
		ConsoliAds.Instance.hideAllAds ();
		ConsoliAds.Instance.HideBanner ();
	}


	static bool areAdsRemoved(){
		// Only the exact value 1 counts as removed; a missing key reads as 0, and any other value
		// leaves ads on.
		int removeAdsPlayerPref = PlayerPrefs.GetInt ("RemoveAds", 0);
		if (removeAdsPlayerPref == 1) {
			return true;
		}
		return false;
	}

	public static void showAd(int index){
		if(!areAdsRemoved()){
			ConsoliAds.Instance.Show (index);
		}else{
			Debug.Log ("Ads Are Removed. No Ads will be Shown.");
		}
	}

	//Show and Hide Ads

	public static void showBanner(){
		if (!areAdsRemoved ()) {
			ConsoliAds.Instance.ShowBanner (0);
		} else {
			Debug.Log ("Ads Are Removed. Banner Ad will be Shown.");
		}
	}
		
	public static void hideBanner(){
		Debug.Log ("Hiding Banner in Utils.");
		ConsoliAds.Instance.HideBanner ();
	}

	public static void showRewardedVideo(){
		if (ConsoliAds.Instance.IsRewardedVideoAvailable (4)){
			ConsoliAds.Instance.ShowRewardedVideo (4);
			//After completely showing video load another video.
			ConsoliAds.Instance.LoadRewarded (4);
		} else {
			// With no video in slot 4, a toast is shown through the Java class, and nothing is
			// loaded in this branch.
			AndroidJavaClass androidJavaClass = new AndroidJavaClass(fullClassName);
			if (androidJavaClass != null) {
				androidJavaClass.CallStatic("showToast","No Video is Availble, Please Try Later.");
			}
		}
	}

	//Rate App
	public static void openRateApp(){
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	//Feedback and Ratings
	public static void sendFeedbackEmail(){
		string subject = "Please Type Your Feedback Below";
		string body = MyEscapeURL("Issues With: "+Application.productName+" Platform: " +Application.platform);
		subject = MyEscapeURL(subject);
		Application.OpenURL("mailto:" + ConsoliAds.Instance.SupportEmail () + "?subject=" + body + "&body=" + subject);
	}

	public static string MyEscapeURL (string url) {
		return WWW.EscapeURL(url).Replace("+","%20");
	}



	public static void logScreen(string screenName){
		try{
				// Each SDK call has its own try, so a GameAnalytics failure still lets the Unity
				// Analytics event go out; the "Loged" lines print even after a failure.
				try{
					GameAnalyticsSDK.GameAnalytics.NewDesignEvent(screenName,1);
				}
				catch(System.Exception e){
					log (e.ToString () + ":IN LOG SCREEN:");
				}
				Debug.Log("GAMEANALYTICS Loged");
				try{
					UnityEngine.Analytics.Analytics.CustomEvent (screenName, null);
				}
				catch(System.Exception e){
					log (e.ToString () + ":IN LOG SCREEN:");
				}
				Debug.Log("UNITYANALYTICS Loged");
		}catch(System.Exception e){
			Debug.Log("Error While Loging Screen::"+e.ToString());
		}
	}
		


	public static void log(string msg){
		Debug.Log (msg);
	}
}
