/*
 * Drives a level's checkpoint and parking markers. Each marker reads the chosen level and mode
 * from PlayerPrefs in Awake, then reacts to vehicles entering, staying in and leaving its trigger.
 * On entry it picks a per-level action by substring tests on its own name or the collider's name,
 * such as a timed loading bar, a hint, bonus time or hiding the marker. Staying in a Final,
 * glowLevelar or glowPlower zone fills the shared parking_front meter until it reaches 1, then
 * asks Gameplay_Script_Handler for the level-complete dialog after a short wait. Leaving resets
 * the particle latch and, for Final zones, empties the meter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Desitnation_Marker : MonoBehaviour
{
	/// <summary>
	/// Its speed gates the glowLevelar zone and the non-level-5 glowPlower zone in OnTriggerStay,
	/// which fill only while speed is above 10.
	/// </summary>
	public RCC_CarControllerV3 rcc_V3Controller;
	public GameObject[] destinationGuide_Parent;

	public GameObject[] finalParkingSpot;
	public GameObject circuit_destinationGuide_Parent;

	public GameObject circuit_finalParkingSpot;
	public GameObject destinatinGuideParentCurrent;
	public GameObject finalSpot;
	public GameObject handBrakeApply;
	/// <summary>
	/// Denominator of the "n/total" progress text on checkpoints, so the second of three
	/// checkpoints shows "2/3".
	/// </summary>
	public int totalMarkers = 0;
	public int currentIndex = 0;
	public Gameplay_Script_Handler gsh;
	public GameObject Parking_filler_bg;
	/// <summary>
	/// One meter shared by every zone type. OnTriggerEnter zeroes it on Final markers, and
	/// OnTriggerExit zeroes and hides it.
	/// </summary>
	public Image parking_front;
	public GameObject RearCamera;
	public GameObject BackLight;
	public TimeScript timeScript;
	public Text description;

	/// <summary>
	/// Read once in Awake. Every per-level branch below compares against this value, not against
	/// gsh.currentLevel.
	/// </summary>
	int selectedLevel_Prefs;
	
	public GameObject parkingSymbol;
	public Text plusTimeText;
	public Text hintText;
	public Arrowm arrowPointer;
	/// <summary>
	/// Defaults to 1. Only mode 2 lets checkpoints add bonus seconds to the timer.
	/// </summary>
	int modeSelected_Prefs;

	public GameObject timeObj;
	public GameObject progressBarBg;
	public GameObject progressBar;

	void Awake()
	{
		// Level 0 is used when no level has been saved yet.
		this.selectedLevel_Prefs = PlayerPrefs.GetInt (GameConstants.LevelSelected, 0);
		this.modeSelected_Prefs = PlayerPrefs.GetInt ("mode_selected", 1);

		Debug.Log("selectedLevel_Prefs: ????" + selectedLevel_Prefs);
		// For these levels the guide arrow points at the first final spot, so finalParkingSpot
		// must hold at least one element here.
		if (selectedLevel_Prefs == 0 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 3 || selectedLevel_Prefs == 4 || selectedLevel_Prefs == 6 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 10)
		{
			this.arrowPointer.target = this.finalParkingSpot[0].transform;
		}

		// Found by object name, so the scene needs an active object named Gameplay_Script that
		// carries the handler. OnTriggerEnter, OnTriggerExit and the dialog coroutines all use it.
		this.gsh = GameObject.Find ("Gameplay_Script").GetComponent<Gameplay_Script_Handler> ();
	}

	void Start ()
	{
		
	}

	void Update ()
	{
		
	}

	public bool isJump1, isJump2;

	/// <summary>
	/// Order matters. Ignored meshes return first, then hazards show a warning and return, so
	/// neither reaches the level logic below. Checkpoints are told apart by substrings, so a name
	/// with several digits takes the first digit tested: "cp12" matches the "1" case.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		Debug.Log (gsh.currentLevel);
		// Water turns on here for gsh level 5, and OnTriggerExit turns it off again.
		if (gsh.currentLevel == 5) {
			WaterParticles.SetActive (true);
		}
		if(col.transform.name.Contains("City-1_MeshPart") || (col.transform.name.Contains("Model_Trailer_Wide_Open (2)")))
			return;
		// A "demage" tag or a "brl" name counts as a hazard hit, and only the warning is shown.
		if (col.gameObject.tag == "demage" || col.transform.name.Contains ("brl")) {
			StartCoroutine (delayed_DriveCarefuly ());
			return;
		}
		// Final markers restart the meter from empty on each entry, so a partial fill is not
		// carried over.
		if (transform.name.Contains ("Final")) {
			parking_front.fillAmount = 0;
		}

		if (transform.name.Contains ("cp")) {
		}

		// First chain: loading and hint steps for levels 1 and 4, keyed on this marker's own name.
		if (selectedLevel_Prefs == 1) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
				} else if (transform.name.Contains ("2")) {
					AttachLoadCallback ();
				}
			} else if (transform.name.Contains ("Final")) {
			}
		}
		else if (selectedLevel_Prefs == 4) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					StartCoroutine(delayed_ShowGuideText("Go to the spot marked on your map and tow your trailer now !"));
					// The checkpoint is hidden at once, so entering it again cannot repeat the
					// hint; the load waits for checkpoint 2.
					this.gameObject.SetActive (false);
					return;
				} else if (transform.name.Contains ("2")) {
					StartCoroutine(delayed_ShowGuideText("Load luggage at the spot marked on map !"));
					AttachLoadCallback ();
				} else if (transform.name.Contains ("3")) {
					StartLoadingLuggageLvl4 ();
				}
			}

			if (col.gameObject.tag == "Final") {

			}
		}

		// A chain separate from the one above, so a level may match both. Levels 2, 11, 12 and 13
		// add bonus time and update the "n/total" text here.
		if (selectedLevel_Prefs == 1) {
			if (col.transform.name.Contains ("cp")) {
				if (col.transform.name.Contains ("1")) {

				}
				if (col.transform.name.Contains ("2")) {

				}
				if (col.transform.name.Contains ("3")) {

				}
				if (col.transform.name.Contains ("4")) {
				}
				if (col.transform.name.Contains ("5")) {
					
				}
				if (col.transform.name.Contains ("6")) {
					
				}
			}
			if (transform.name.Contains ("Final")) {
			}

		} else if (selectedLevel_Prefs == 2) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					StartCoroutine(delayed_ShowGuideText("Fuel up and Go to the spot marked on your map now !"));
					this.gameObject.SetActive (false);
				} else if (col.transform.name.Contains ("2")) {
					// The second of three checkpoints shows "2/3" and adds 8 seconds in mode 2.
					// The +8 label shows in every mode.
					description.text = "2/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (8));
					StartCoroutine (delayed_ShowPlusTime (8));
				}
				else if (col.transform.name.Contains ("3")) {
					description.text = "3/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (10));
					StartCoroutine (delayed_ShowPlusTime (10));
				}
			}
			if (transform.name.Contains ("Final")) {
			}


		} else if(selectedLevel_Prefs == 4)
		{
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					AttachLoadCallback ();
				} else if (transform.name.Contains ("2"))
				{
				}
			}
			if (transform.name.Contains ("Final")) {
			}
		} else if (selectedLevel_Prefs == 5) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					// Level 5 checkpoints run the bar without loading anything, then hide the
					// marker.
					StartCoroutine (ShowProgress ());
				} else if (transform.name.Contains ("2")) {
					StartCoroutine (ShowProgress ());
				} else if (transform.name.Contains ("3")) {
				}
			}

			if (transform.name.Contains ("Final")) {
			}
		} else if (selectedLevel_Prefs == 6) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
				} else if (transform.name.Contains ("2")) {
				}
			}
			if (transform.name.Contains ("Final")) {
			}
		} else if (selectedLevel_Prefs == 7) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					// Levels 7 and 8 use the same three-step sequence. The second checkpoint hides
					// itself after 3 seconds.
					StartCoroutine (delayed_level5NextJeepLoadingRoutine ());
				} else if (transform.name.Contains ("2")) {
					StartCoroutine (delayed_level5NextJeepLoadingRoutine2 ());
				} else if (transform.name.Contains ("3")) {
					AttachLoadCallback();
				}
			}
			if (transform.name.Contains ("Final")) {
			}
		} else if (selectedLevel_Prefs == 8) {
			if (transform.name.Contains ("cp")) {
				if (transform.name.Contains ("1")) {
					StartCoroutine (delayed_level5NextJeepLoadingRoutine ());

				} else if (transform.name.Contains ("2")) {
					StartCoroutine (delayed_level5NextJeepLoadingRoutine2 ());
				} else if (transform.name.Contains ("3")) {
					AttachLoadCallback();
				}
			}
			if (transform.name.Contains ("Final")) {
			}
		} else if (selectedLevel_Prefs == 9) {

			if (transform.name.Contains ("cp")) {
				if (col.transform.name.Contains ("1")) {
					AttachLoadCallback();
				} else if (transform.name.Contains ("2")) {
				}
			}
			if (transform.name.Contains ("Final")) {
			}
		}
else if (selectedLevel_Prefs == 11) {
			if (col.transform.name.Contains ("cp")) {
				if (col.transform.name.Contains ("1")) {
					description.text = "1/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (20));
					StartCoroutine (delayed_ShowPlusTime (20));

				} else if (col.transform.name.Contains ("2")) {
					description.text = "2/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (22));
					StartCoroutine (delayed_ShowPlusTime (22));
				}
			}
			// Levels 11 and 12 complete on a collider tagged Final, but levels 13 and 14 complete
			// on a collider whose name contains Final.
			if (col.gameObject.tag == "Final")
			{
				description.text = "3/" + totalMarkers;
				StartCoroutine (delayed_levelComplete ());

			}
		}
		else if (selectedLevel_Prefs == 12) {
			if (col.transform.name.Contains ("cp")) {
				if (col.transform.name.Contains ("1")) {
					description.text = "1/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (12));
					StartCoroutine (delayed_ShowPlusTime (12));

				} else if (col.transform.name.Contains ("2")) {
					description.text = "2/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (22));
					StartCoroutine (delayed_ShowPlusTime (22));
				}
			}
			if (col.gameObject.tag == "Final")
			{
				description.text = "3/" + totalMarkers;
				StartCoroutine (delayed_levelComplete ());

			}
		}
		else if (selectedLevel_Prefs == 13) {
			if (col.transform.name.Contains ("cp")) {
				if (col.transform.name.Contains ("1")) {
					description.text = "1/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (10));
					StartCoroutine (delayed_ShowPlusTime (10));

				} else if (col.transform.name.Contains ("2")) {
					description.text = "2/" + totalMarkers;
					StartCoroutine (delayed_UpdateTime (20));
					StartCoroutine (delayed_ShowPlusTime (20));
				}
			}
			if (col.transform.name.Contains ("Final"))
			{
				description.text = "3/" + totalMarkers;
				StartCoroutine (delayed_levelComplete ());

			}
		}
		else if (selectedLevel_Prefs == 14)
		  {
			if (col.transform.name.Contains ("Final"))
			{
				description.text = "Final";
				StartCoroutine (delayed_levelComplete ());

			}
		}

		// These tests run for every level, after the level chain. The drift coroutine only waits
		// one second.
		if (col.transform.name.Contains ("drift")) {
			StartCoroutine (this.delayed_DriftEnable ());
		}
		if (col.transform.name.Contains ("snowTrue")) {
			// This changes the shared RCC_Settings instance, so drift behaviour applies beyond
			// this car, and nothing here switches it back.
			RCC_Settings.Instance.behaviorType = RCC_Settings.BehaviorType.Drift;
		}

	}

	IEnumerator UpdateCameraForLvl2JeepLoaded()
	{
		yield return new WaitForSeconds (1);
		this.transform.gameObject.SetActive (false);
		StartCoroutine (delayed_ShowGuideText ("Now take this jeep to the destination spot marked on map !"));

	}

	IEnumerator delayed_ShowPlusTime(int value)
	{
		// For levels 14 and 15 the label appears one frame later. Other levels show it at once.
		if (selectedLevel_Prefs == 14 || selectedLevel_Prefs == 15) {
			yield return null;
		}
		// The time object's Animator is switched off before the label is written and is not
		// re-enabled here.
		this.timeObj.GetComponent<Animator> ().enabled = false;
		this.plusTimeText.text = "+" + value;
		yield return new WaitForSeconds (2f);
		this.plusTimeText.text = string.Empty;

	}


	/// <summary>
	/// Each call clears the text two seconds after it started, whatever hint is showing by then.
	/// </summary>
	IEnumerator delayed_ShowGuideText(string txt)
	{
		this.hintText.gameObject.SetActive (true);
		this.hintText.text = txt;
		yield return new WaitForSeconds (2f);
		this.hintText.text = string.Empty;
		this.hintText.gameObject.SetActive (false);
	}

	IEnumerator delayed_DriveCarefuly()
	{
		this.hintText.gameObject.SetActive (true);
		this.hintText.text = "Be careful !";
		yield return new WaitForSeconds (2f);
		this.hintText.text = string.Empty;
		this.hintText.gameObject.SetActive (false);

	}

	IEnumerator delayed_UpdateTime(int value)
	{
		// Only mode 2 is timed. For example, an 8-second bonus is added half a second after entry,
		// and in any other mode the timer is unchanged.
		if (this.modeSelected_Prefs == 2) {
			yield return new WaitForSeconds (.5f);
			this.timeScript.TimerVal += value;
		}
	}

	public void StartLoadingLuggageLvl4()
	{
		StartCoroutine(StartLoadingLuggageLvl4Routine());
	}


	/// <summary>
	/// Four 0.07 s steps, about 0.28 s in all. Unlike the other bars it leaves the fill as set and
	/// does not hide the marker.
	/// </summary>
	IEnumerator StartLoadingLuggageLvl4Routine()
	{
		this.progressBarBg.SetActive (true);
		this.progressBar.SetActive (true);
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 4.5f;
		this.progressBar.SetActive (false);
		this.progressBarBg.SetActive (false);
		StartCoroutine (delayed_ShowGuideText ("Now take this trailer at the destination !"));

	}

	public void AttachLoadCallback()
	{
		StartCoroutine (ShowProgressAndAttachLoad ());
	}

	/// <summary>
	/// Same timing as the loading bar, but it ends by zeroing the fill and hiding this marker on
	/// every level.
	/// </summary>
	IEnumerator ShowProgress()
	{
		this.progressBarBg.SetActive (true);
		this.progressBar.SetActive (true);
		this.progressBar.GetComponent<Image> ().fillAmount = 0;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 4.5f;
		this.progressBar.GetComponent<Image> ().fillAmount = 0f;
		this.progressBar.SetActive (false);
		this.progressBarBg.SetActive (false);
		if (selectedLevel_Prefs == 9) {
			
		}
		this.transform.gameObject.SetActive (false);
	}

	/// <summary>
	/// Levels 1, 3, 4, 5 and 7 hide the marker after their hint. Other levels keep it active.
	/// </summary>
	IEnumerator ShowProgressAndAttachLoad()
	{
		this.progressBarBg.SetActive (true);
		this.progressBar.SetActive (true);
		this.progressBar.GetComponent<Image> ().fillAmount = 0;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 3.5f;
		yield return new WaitForSeconds (.07f);
		this.progressBar.GetComponent<Image> ().fillAmount = 4.5f;

		if (selectedLevel_Prefs == 1) {
			StartCoroutine (delayed_ShowGuideText ("Take this luggage at the destination marked on map !"));
			// Deactivating the object here does not cut off the rest of this pass, because the bar
			// reset below runs before the coroutine would next yield.
			this.transform.gameObject.SetActive (false);
		}
		if (selectedLevel_Prefs == 3) {
			StartCoroutine (delayed_ShowGuideText ("Take this tanker at the spot located on map !"));
			this.transform.gameObject.SetActive (false);
		}
		if (selectedLevel_Prefs == 4) {
			StartCoroutine (delayed_ShowGuideText ("Take this trailer at the spot located on map !"));
			this.transform.gameObject.SetActive (false);
		}
		if (selectedLevel_Prefs == 5) {

			StartCoroutine (delayed_ShowGuideText ("Take these jeeps at the destination !"));
			this.transform.gameObject.SetActive (false);
		}
		if (selectedLevel_Prefs == 7) {
			StartCoroutine (delayed_ShowGuideText ("Take this loaded trailer to the destination !"));
			this.transform.gameObject.SetActive (false);
		}
		if (selectedLevel_Prefs == 9) {
		}

		this.progressBar.GetComponent<Image> ().fillAmount = 0;
		this.progressBar.SetActive (false);
		this.progressBarBg.SetActive (false);
	}
		
	/// <summary>
	/// Runs each physics step while a collider stays inside. The branch is chosen by this marker's
	/// name and, for glow zones, by speed or level. Branch order matters: a glowPlower zone on
	/// level 5 takes the crop-count branch before the speed-gated one is tried.
	/// </summary>
	void OnTriggerStay(Collider coll)
	{
		if(coll.transform.name.Contains("City-1_MeshPart") )
		{
			return;
		}
		else  if (transform.name.Contains ("Final")) {
			Parking_filler_bg.SetActive (true);
			this.parking_front.gameObject.SetActive (true);

			if (parking_front.fillAmount < 1) {
				// At 0.225 per second, an empty meter fills in about 4.4 seconds of staying (1 /
				// 0.225).
				parking_front.fillAmount = parking_front.fillAmount + 0.225f * Time.deltaTime;
			}
			// Image keeps fillAmount within 0 to 1, so the increment lands exactly on 1 and this
			// equality can be met.
			if (parking_front.fillAmount == 1) {
				StartCoroutine (delayed_levelComplete ());
			}
		} else if (transform.name.Contains ("glowLevelar") && rcc_V3Controller.speed > 10f) {
			Parking_filler_bg.SetActive (true);
			this.parking_front.gameObject.SetActive (true);

			// With 10 patches in all and 4 left, the meter shows (10 - 4) / 10 = 0.6.
			if (parking_front.fillAmount < 1) {
							// The counts are floats, so the meter shows the share of bump patches
							// already levelled.
							parking_front.fillAmount = (gsh.totalBumpPatchCounts-Gameplay_Script_Handler.BumpPatchCounts)/gsh.totalBumpPatchCounts;
			}
			// ParticleOnce latches so the level's particles switch on once per stay. OnTriggerExit
			// clears it.
			if (ParticleOnce == false) {
				ParticleOnce = true;
				if (gsh.currentLevel == 8) {
					SeedParticle.SetActive (true);
				}
				else if(gsh.currentLevel == 9)
				{
					WaterParticles.SetActive (true);
				}
			}
			if (parking_front.fillAmount == 1) {
				StartCoroutine (delayed_levelComplete ());
			}
		} 


		else if (transform.name.Contains ("glowPlower")  && selectedLevel_Prefs == 5) {
			Parking_filler_bg.SetActive (true);
			this.parking_front.gameObject.SetActive (true);

			if (parking_front.fillAmount < 1) {
				// Same share calculation from the wheat crop counts: 50 crops with 5 left gives
				// 0.9.
				parking_front.fillAmount = (gsh.totalWheatCropsCount-Gameplay_Script_Handler.WheatCropsCount)/gsh.totalWheatCropsCount;
			}
			if (parking_front.fillAmount == 1) {
				StartCoroutine (delayed_levelComplete ());
			}
		}

		else if (transform.name.Contains ("glowPlower") && rcc_V3Controller.speed > 10f) {
			Parking_filler_bg.SetActive (true);
			this.parking_front.gameObject.SetActive (true);

			if (parking_front.fillAmount < 1) {
				// At 0.01 per second, a full meter needs 100 seconds of staying above speed 10.
				parking_front.fillAmount = parking_front.fillAmount + 0.01f * Time.deltaTime;
			}
			if (parking_front.fillAmount == 1) {
				StartCoroutine (delayed_levelComplete ());
			}
		}
	}

	public bool ParticleOnce = false;

	public GameObject SeedParticle,WaterParticles;

	/// <summary>
	/// Unlike the enter and stay handlers, this filters out no collider, so any collider leaving
	/// resets the latch and the particles.
	/// </summary>
	void OnTriggerExit(Collider coll)
	{
		ParticleOnce = false;
		if (gsh.currentLevel == 8) {
			SeedParticle.SetActive (false);
		}
		else if(gsh.currentLevel == 9)
		{
			WaterParticles.SetActive (false);
		}
		if (transform.name.Contains ("Final")) {
			Parking_filler_bg.SetActive (false);
			parking_front.fillAmount = 0;


			parking_front.gameObject.SetActive (false);
		}
		if (gsh.currentLevel == 5) {
			WaterParticles.SetActive (false);
		}
	}

	IEnumerator delayed_DriftEnable()
	{
		yield return new WaitForSeconds(1f);

	}

	IEnumerator delayed_level5NextJeepLoadingRoutine()
	{
		yield return new WaitForSeconds (2);
	}

	IEnumerator delayed_level5NextJeepLoadingRoutine2()
	{
		yield return new WaitForSeconds (3);
		this.transform.gameObject.SetActive (false);
	}

	/// <summary>
	/// Waits 0.4 s, then asks gsh for the completion dialog.
	/// </summary>
	IEnumerator delayed_levelComplete()
	{
		yield return new WaitForSeconds (.4f);
		gsh.level_complete_dailoug ();
	}

	/// <summary>
	/// Same 0.4 s wait, then the fail dialog.
	/// </summary>
	IEnumerator delayed_levelFail()
	{
		yield return new WaitForSeconds (.4f);
		gsh.level_fail_dailoug ();
	}

}
