/*
 * Runs one gameplay scene. Awake reads the selected level index from PlayerPrefs, activates only
 * that level's object, and starts the player as farmer, wife, kid or tractor according to the
 * level's start flags. It then fills static counters from the children of bumpPatches and
 * Wheat1Grown, and a second after Start the level objective is typed into objectiveText. Pause,
 * resume, fail and complete each change time scale, common buttons, dialogs and the kinematic
 * state of the level's vehicles together, and level_complete_or_fail_event lets only the first
 * fail or complete run its main block. Restart and Next reload the active scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class Gameplay_Script_Handler : MonoBehaviour {
	public float totalWheatCropsCount;
	/// <summary>
	/// These are static, so they keep their values across scene loads until Awake resets them from
	/// child counts; the total fields keep the starting counts.
	/// </summary>
	public static float WheatCropsCount = 0;
	public static float BumpPatchCounts = 0;
	public float totalBumpPatchCounts = 0;

	/// <summary>
	/// Serializable so its dialog references can be assigned in the Inspector as one group through
	/// Alldialogs.
	/// </summary>
	[System.Serializable]
	public class Dialogs
	{
		public GameObject PauseMenu;
		public GameObject levelComplete;
		public GameObject levelFailed;
		public GameObject levelObjective;
		public GameObject Timerclock;
		public GameObject rate_us_dialoug;
		public GameObject Tutorialdialog;

	}
	public GameObject map;
		
	public bool RccCamer_else_SmoothFollow;

	[SerializeField]
	public Dialogs Alldialogs;

	public GameObject objective_dailoug;
	public Text objectiveText;
	public GameObject[] CommonControls;
	public GameObject Rcc_camera;

	public bool level_complete_or_fail_event;

	public bool displayAdsOnce;
	public bool level_complete_test;
	public bool level_fail_test;
	public GameObject rate_us_dialoug;
	public int selectedLevel_Prefs;
	public int unlockedLevel_Prefs;

	public GameObject timer;

	public bool istestmode;
	public int testlevelnumber;

	public GameObject FarmerPrefab;
	public GameObject WifePrefab;
	public GameObject KidPrefab;
	public GameObject CowPrefeb;


	public GameObject	Farmercamera;
	
	public GameObject Wifecamera;

	public GameObject Kidcamera;
	
	public GameObject[] FarmerControls;
	/// <summary>
	/// Per-level setup. loadNextLevel checks the start flags in the order driver, wife, kid, RCC
	/// and uses only the first one that is true, and the Vehicle entries are frozen and released by
	/// pause, resume, fail and complete.
	/// </summary>
	[System.Serializable]
	public class Level
	{
		public Transform startingLocation;
		public GameObject levelObject;
		public GameObject[] Vehicle;
		public bool objectiveCompleted;
		public string ObjectiveText;
		public float TimerVal;
		public bool StartWithDriver;
		public bool StartWithWife;
		public bool StartWithKid;
		public bool StartWithRCC;
	}
	[SerializeField]
	public Level[] Levels;

	public int currentLevel;

	public GameObject FinalLvl2;
	public GameObject FinalLvl3;
	public GameObject NextButton;

	public GameObject TractorTrollyReady;
	public GameObject CowsOnTrolly;
	public GameObject WheatOnTrolly;
	public GameObject TouchpadPerson;

	public GameObject Wheat1Parent;
	public GameObject Wheat1Grown;
	public GameObject Wheat1Harvested;

	public GameObject Wheat2Parent;
	public GameObject Wheat2Grown;
	public GameObject Wheat2Harvested;

	public GameObject TractorHint1;
	public GameObject TractorHint2;




	public GameObject Levelar;

	public GameObject Harvester;
	public GameObject WaterTanker;
	public GameObject Plower;
	public GameObject Seeder;

	public GameObject TrollyCowsLvl4;
	public GameObject TrollyLvl4;
	public GameObject TrollyCowsLvl4Loaded;
	public GameObject HintLvl4;
	public GameObject CityEnv;

	public GameObject VillageEnv;
	public GameObject HarvesterHintLvl6;
	public GameObject bumpPatches;
	public GameObject vehicleControls;


	void Awake ()
	{
		// Time.timeScale is an engine-wide setting that survives scene loads, so it is reset here
		// in case the previous scene left it changed.
		Time.timeScale = 1f;
		loadNextLevel ();
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.playMusic_Sound (SoundManager_Script._instance.gpSound);
		}
		Debug.Log ("Hide Banner and Log Screen Event Call Sent");
		ConsoliPELDERIXUtills.logScreen ("User started playing : " + selectedLevel_Prefs);
		ConsoliPELDERIXUtills.showBanner ();

		// childCount includes inactive children; for example, 12 patches under bumpPatches set
		// both BumpPatchCounts and totalBumpPatchCounts to 12.
		BumpPatchCounts = bumpPatches.transform.childCount;
		totalBumpPatchCounts = BumpPatchCounts; 
  
		// Only Wheat1Grown is counted; Wheat2Grown does not add to the wheat totals.
		WheatCropsCount = Wheat1Grown.transform.childCount;
		totalWheatCropsCount = WheatCropsCount; 
 
	}

	void Start ()
	{

		StartCoroutine (showLevelObjective ());
		displayAdsOnce = false;	
	}
	/// <summary>
	/// Waits one second of scaled time, then starts typing the current level's objective and shows
	/// the objective dialog.
	/// </summary>
	IEnumerator showLevelObjective ()
	{
		yield return new WaitForSeconds (1f);
		startPrinting (Levels [currentLevel].ObjectiveText);
		Alldialogs.levelObjective.SetActive (true);

	}

	public void startPrinting(string str)
	{
		StartCoroutine(StartTextAnimation(str));
	}

	IEnumerator StartTextAnimation(string str) 
	{

		// Appends one character every 0.08 s to whatever objectiveText already holds, so a
		// 50-character objective takes about 4 s to appear.
		for (int i = 0; i < str.Length; i++) {
			objectiveText.text += str [i];
			yield return new WaitForSeconds (0.08f);

		}
	}

	void initializeObjective_Text (){
		objective_dailoug.SetActive (true);
	}

	void Update(){


		if (Input.GetKeyDown (KeyCode.Escape))
		{
			pause_game_play ();
		}

		// These are Inspector test switches; each is cleared before its dialog call so it fires
		// only once.
		if (level_complete_test) {
			level_complete_test = false;
			level_complete_dailoug ();
		}
		if (level_fail_test) {
			level_fail_test = false;
			level_fail_dailoug ();
		}


	}

	void loadNextLevel ()
	{
		Debug.Log ("Value of Current level = " + currentLevel);

		// Defaults to 0 when no level has been stored yet.
		currentLevel = PlayerPrefs.GetInt (GameConstants.LevelSelected, 0);

		// Index 4 also turns on the city environment.
		if (currentLevel == 4) {
			CityEnv.SetActive (true);
		}

		// An index that is not below Levels.Length leaves every level object untouched and leaves
		// GameConstants.CurrentLevel at its earlier value, which the start-mode checks below then
		// read.
		if (currentLevel < Levels.Length) {
			GameConstants.CurrentLevel = currentLevel;
			for (int i = 0; i < Levels.Length; i++) {
				Levels [i].levelObject.SetActive (i == currentLevel);
			}
		}

		// Character starts hide vehicleControls, and only the RCC start shows them; if no flag is
		// set, nothing is spawned or shown.
		if (Levels [GameConstants.CurrentLevel].StartWithDriver) {
			StartLevelWithDriver ();
			vehicleControls.SetActive (false);
		} else if (Levels [GameConstants.CurrentLevel].StartWithWife) {
			StartLevelWithWife ();
			vehicleControls.SetActive (false);
		}else if (Levels [GameConstants.CurrentLevel].StartWithKid) {
			StartLevelWithKid ();
			vehicleControls.SetActive (false);
		}
		else if (Levels [GameConstants.CurrentLevel].StartWithRCC) {
			StartLevelWithRcc ();
		}


	}

	public void StartLevelWithDriver ()
	{
		// Enables the shared parent of the farmer controls first, which needs at least one entry
		// in FarmerControls, and then enables each control itself.
		FarmerControls [0].transform.parent.gameObject.SetActive (true);
		for (int j = 0; j < FarmerControls.Length; j++) {
			FarmerControls [j].SetActive (true);
		}
		Farmercamera.SetActive (true);
		FarmerPrefab.SetActive (true);
		// The character is placed at the level's startingLocation with its rotation; the wife and
		// kid starts repeat this with their own prefab and camera.
		FarmerPrefab.transform.position = Levels [GameConstants.CurrentLevel].startingLocation.position;
		FarmerPrefab.transform.rotation = Levels [GameConstants.CurrentLevel].startingLocation.rotation;



	}

	public void StartLevelWithWife ()
	{
		FarmerControls [0].transform.parent.gameObject.SetActive (true);
		for (int j = 0; j < FarmerControls.Length; j++) {
			FarmerControls [j].SetActive (true);
		}
		Wifecamera.SetActive (true);
		WifePrefab.SetActive (true);
		WifePrefab.transform.position = Levels [GameConstants.CurrentLevel].startingLocation.position;
		WifePrefab.transform.rotation = Levels [GameConstants.CurrentLevel].startingLocation.rotation;



	}

	public void StartLevelWithKid ()
	{
		FarmerControls [0].transform.parent.gameObject.SetActive (true);
		for (int j = 0; j < FarmerControls.Length; j++) {
			FarmerControls [j].SetActive (true);
		}
		Kidcamera.SetActive (true);
		KidPrefab.SetActive (true);
		KidPrefab.transform.position = Levels [GameConstants.CurrentLevel].startingLocation.position;
		KidPrefab.transform.rotation = Levels [GameConstants.CurrentLevel].startingLocation.rotation;



	}
	public void StartLevelWithRcc ()
	{
		Rcc_camera.SetActive (true);
		vehicleControls.SetActive (true);

		// Takes the object tagged Tractor, lets physics move it by clearing isKinematic, and
		// points the SmoothFollow on the scene's RCC_Camera at it.
		GameObject thecar = GameObject.FindGameObjectWithTag("Tractor");
		thecar.GetComponent<Rigidbody> ().isKinematic = false;

		RCC_Camera theRccCamera = FindObjectOfType<RCC_Camera> ();
		theRccCamera.GetComponent<SmoothFollow> ().target = thecar.transform;

	}

	/// <summary>
	/// This is not reached from loadNextLevel. It reuses the farmer camera, retargets its
	/// SmoothFollow to the cow, and copies only the start position, not the rotation.
	/// </summary>
	public void StartLevelWithCow ()
	{
		FarmerControls [0].transform.parent.gameObject.SetActive (true);
		for (int j = 0; j < FarmerControls.Length; j++) {
			FarmerControls [j].SetActive (true);
		}
		Farmercamera.SetActive (true);
		CowPrefeb.SetActive (true);
		CowPrefeb.transform.position = Levels [GameConstants.CurrentLevel].startingLocation.position;
		SmoothFollow _cameraScript = Farmercamera.GetComponent<SmoothFollow> ();
		_cameraScript.target = CowPrefeb.transform;



	}

	public void rateUSButton ()
	{
	
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());


	}




	public void hide_all_CommonGp_buttons()
	{
		for (int i = 0; i < CommonControls.Length; i++) {
			CommonControls [i].SetActive (false);
		}
	}
	public void show_all_CommonGp_buttons()
	{
		for (int i = 0; i < CommonControls.Length; i++) {
			CommonControls [i].SetActive (true);
		}
	}

	void objective_text(string temp)
	{
		// Expects the Text two levels down the first-child chain of objective_dailoug.
		objective_dailoug.transform.GetChild(0).GetChild(0).GetComponent<Text> ().text=temp;
	}
	public void Ok_dailoug_pressed()
	{
		map.SetActive (true);
		objective_dailoug.SetActive (false);

		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
		}
 
		// The common gameplay buttons reappear two seconds of scaled time after the dialog closes.
		StartCoroutine (disable_game_play_buttons_on_start (2f));
	}

	IEnumerator disable_game_play_buttons_on_start(float disable_time)
	{
		yield return new WaitForSeconds (disable_time);
		show_all_CommonGp_buttons ();

	}

	public void pause_game_play()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.gp_Sound_Stop();
		}
		ConsoliPELDERIXUtills.showAd (2);

		// A time scale of 0.0001 nearly stops scaled time without setting it to zero;
		// WaitForSeconds uses scaled time, so a 2 s wait would take about 20000 real seconds while
		// paused.
		Time.timeScale = 0.0001f;
		hide_all_CommonGp_buttons ();

		// Vehicles are made kinematic so physics stops moving them; resume_game_play clears the
		// flag on the same list.
		for (int i = 0; i < Levels [GameConstants.CurrentLevel].Vehicle.Length; i++) {

			Levels [GameConstants.CurrentLevel].Vehicle [i].GetComponent<Rigidbody> ().isKinematic = true;

		}

		Alldialogs.PauseMenu.SetActive (true);

	}

	public void resume_game_play ()
	{
		Time.timeScale = 1f;
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.gp_Sound_Resume();
		}
		show_all_CommonGp_buttons ();
		displayAdsOnce = false;
		Time.timeScale = 1f;

		for (int i = 0; i < Levels [GameConstants.CurrentLevel].Vehicle.Length; i++) {

			Levels [GameConstants.CurrentLevel].Vehicle [i].GetComponent<Rigidbody> ().isKinematic = false;

		}
		Alldialogs.PauseMenu.SetActive (false);


	}

	public void restart_game_play()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();

		}
		Time.timeScale = 1f;
		// Reloads whichever scene is active, so the level index stored in PlayerPrefs decides
		// which level starts again.
		GameConstants.SceneToLoad = SceneManager.GetActiveScene().name;

		SceneManager.LoadScene(GameConstants.SceneToLoad);

	}

	public void home ()
	{
		PlayerPrefs.SetInt ("GP_MM", 1);
		Time.timeScale = 1f;
		ConsoliPELDERIXUtills.showAd (2);

		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();

		}
		Time.timeScale = 1f;
	
		GameConstants.SceneToLoad = GameConstants.HomeScene;
		SceneManager.LoadScene(GameConstants.SceneToLoad);

	}

	public void not_now_rate ()
	{
		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();

		}
		rate_us_dialoug.SetActive (false);
		Alldialogs.levelComplete.SetActive (true);

	}





	public void level_fail_dailoug()
	{
		// This guard is shared with level_complete_dailoug: once either has run, later fail or
		// complete calls do nothing here.
		if (level_complete_or_fail_event == false) {

			ConsoliPELDERIXUtills.logScreen ("User Failed LevelNo : " + selectedLevel_Prefs);
			level_complete_or_fail_event = true;
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();
				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelFail);

			}

			hide_all_CommonGp_buttons ();
			Handheld.Vibrate ();
			// Null entries in Vehicle are skipped here and in level_complete_dailoug.
			for (int i = 0; i < Levels [GameConstants.CurrentLevel].Vehicle.Length; i++) {
				if (Levels [GameConstants.CurrentLevel].Vehicle [i] != null) {
					Levels [GameConstants.CurrentLevel].Vehicle [i].GetComponent<Rigidbody> ().isKinematic = true;
				}
			}

			Alldialogs.levelFailed.SetActive (true);

			ConsoliPELDERIXUtills.showAd (2);
		


		}
	}

	public void level_complete_dailoug()
	{
		// These two steps run before the guard, so repeat calls still hide the map and the
		// buttons.
		map.SetActive (false);
		hide_all_CommonGp_buttons ();
		if (level_complete_or_fail_event == false) {
			level_complete_or_fail_event = true;

			ConsoliPELDERIXUtills.logScreen ("User Completed LevelNo : " + selectedLevel_Prefs);
			// Unlocking happens only when the completed level is the highest unlocked one. For
			// example, with LevelsUnlocked at 3 and five levels, finishing index 2 raises it to 4
			// and raises LevelsStars by one, while finishing index 0 changes nothing. Finishing
			// the last index hides NextButton instead.
			if (currentLevel + 1 == PlayerPrefs.GetInt (GameConstants.LevelsUnlocked, 1)) {
				if (currentLevel + 1 != Levels.Length) {
			//Not Last lvl
					PlayerPrefs.SetInt (GameConstants.LevelsUnlocked, PlayerPrefs.GetInt (GameConstants.LevelsUnlocked, 1) + 1);
					PlayerPrefs.SetInt (GameConstants.LevelsStars, PlayerPrefs.GetInt (GameConstants.LevelsStars, 1) + 1);
				} else {
			//Last lvl
					NextButton.SetActive(false);
				}
			}
			Handheld.Vibrate ();
			if (SoundManager_Script._instance != null) {
				SoundManager_Script._instance.gp_Sound_Stop ();

				SoundManager_Script._instance.levelFail_Or_CompleteSound (SoundManager_Script._instance.levelComplete);

			}



			// The buttons hidden at the start of this method are shown again here, once the
			// one-shot block has begun.
			show_all_CommonGp_buttons ();

			for (int i = 0; i < Levels [GameConstants.CurrentLevel].Vehicle.Length; i++) {
				if (Levels [GameConstants.CurrentLevel].Vehicle [i] != null) {
					Levels [GameConstants.CurrentLevel].Vehicle [i].GetComponent<Rigidbody> ().isKinematic = true;
				}
			}
			// The rate dialog appears at most once per install, when the saved LevelSelected is 3.
			// not_now_rate then opens the complete dialog.
			if (PlayerPrefs.GetInt (GameConstants.LevelSelected, 1) == 3 && PlayerPrefs.GetInt ("rateDialoug_show") != 1) {
				PlayerPrefs.SetInt ("rateDialoug_show", 1);
				Alldialogs.rate_us_dialoug.SetActive (true);
			} else {
				Alldialogs.rate_us_dialoug.SetActive (false);
				Alldialogs.levelComplete.SetActive (true);

			}

			ConsoliPELDERIXUtills.showAd (2);


		}

	}




	public void next_button_pressed()
	{

		if (SoundManager_Script._instance != null) {
			SoundManager_Script._instance.buttonClickSound ();
			SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound ();


		}

		// LevelSelected ends as currentLevel + 1 when the stored value is below TotalLevels, so
		// index 2 stores 3; otherwise it is reset to 1. The active scene is then reloaded, and
		// loadNextLevel reads the new value.
		if (PlayerPrefs.GetInt (GameConstants.LevelSelected) < GameConstants.TotalLevels) {
			PlayerPrefs.SetInt (GameConstants.LevelSelected, PlayerPrefs.GetInt (GameConstants.LevelSelected) + 1);
			PlayerPrefs.SetInt (GameConstants.LevelSelected, currentLevel + 1);
			GameConstants.SceneToLoad = GameConstants.GameScene;
		}
		else {
			PlayerPrefs.SetInt (GameConstants.LevelSelected, 1);
			GameConstants.SceneToLoad = GameConstants.HomeScene;
		}
		Time.timeScale = 1f;
		GameConstants.SceneToLoad = SceneManager.GetActiveScene().name;
		SceneManager.LoadScene(GameConstants.SceneToLoad);

	}





	/// <summary>
	/// After a minimal wait, Failed and Paused alternate through their PlayerPrefs flags, which
	/// default to 0: the first call only sets the flag to 1, and the next shows an ad and clears
	/// it. Complete and Home show one unconditionally. showAd(id) and a log line follow for every
	/// name, including null.
	/// </summary>
	IEnumerator showAds(int id, string functionName){
		
		yield return new WaitForSeconds (0.00001f);

		if (functionName != null) {


			if (functionName == "Complete") {

				ConsoliPELDERIXUtills.showAd (2);

			} else if (functionName == "Failed") {
				if (PlayerPrefs.GetInt ("FaildAd") == 1) {
					ConsoliPELDERIXUtills.showAd (2);
					PlayerPrefs.SetInt ("FaildAd", 0);
				} else {
					PlayerPrefs.SetInt ("FaildAd", 1);
				}

			} else if (functionName == "Paused") {
				if (PlayerPrefs.GetInt ("PauseAd") == 1) {
					ConsoliPELDERIXUtills.showAd (2);
					PlayerPrefs.SetInt ("PauseAd", 0);
				} else {
					PlayerPrefs.SetInt ("PauseAd", 1);
				}
			}
			else if (functionName == "Home") {
				
					ConsoliPELDERIXUtills.showAd (2);
				Debug.Log("Home Ad Shown >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
			}

		}

		print ("ads called fail/complete");
		ConsoliPELDERIXUtills.showAd (id);

		ConsoliPELDERIXUtills.logScreen ("Level " + currentLevel+ " " + functionName);
	}

}
