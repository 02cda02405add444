/*
 * Drives the farmer on foot: trigger tags record the nearby vehicle or pickable item and show the
 * Door, Pick or Cook buttons. The button handlers then hand control to a vehicle camera, run a
 * timed pick that hides one item and fills the basket, or open a cooking canvas chosen by level.
 * vehicletag and recenttriggervehicle, set by the triggers, are read by DoorButtonClick and
 * changeCam. veg and the per-kind pick counters link PickButtonClick to the WaitForPickUp
 * coroutine. A self-restarting coroutine animates the hens in turn for as long as the object
 * lives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Utility;

public class FarmerHandler : MonoBehaviour {

	public Gameplay_Script_Handler GSH;
	/// <summary>
	/// Set on trigger enter or stay and cleared to null on exit; DoorButtonClick branches on it.
	/// </summary>
	string vehicletag;
	public GameObject DoorButton;
	public GameObject PickButton;
	public GameObject CookButton;

	/// <summary>
	/// Dereferenced by DoorButtonClick, changeCam and iskinamectic, so those need a vehicle to be
	/// in range.
	/// </summary>
	public GameObject recenttriggervehicle;

	public GameObject footprints;
	public GameObject map;
	public GameObject pause_Button;
	public GameObject rcc_controls;
	public GameObject farmer_controls;



	public GameObject []Eggs;
	public GameObject[] Carrots;
	public GameObject[] Milk;
	public GameObject[] peas;
	public GameObject[] potato;


	public GameObject[] hens;
	/// <summary>
	/// Index into hens used by henanim; it runs 0 to 2, then resets to 0.
	/// </summary>
	int hencount;




	public GameObject[] basket1_props_eggs;
	public GameObject[] basket1_props_milk;
	public GameObject[] basket1_props_carrot;
	public GameObject[] basket1_props_pea;
	public GameObject[] basket1_props_potato;


	public GameObject path4_1;
	public GameObject path4_2;



	public GameObject CookingCanvas;
	public GameObject CookingCanvas1;





	public GameObject kitchen_collider;

	public GameObject Character_Cam;
	public GameObject RCC_Cam;
	/// <summary>
	/// Each counter is both the index of the next item to hide in WaitForPickUp and the value
	/// compared with the array length to stop further picks.
	/// </summary>
	int eggsPicked;
	int milkPicked;
	int peasPicked;
	int potatoesPicked;
	int carrotsPicked;

	public UiHandler uihandler;

	public GameObject InHouseCamDis;
	public GameObject InHouseCamDis1;
	public Transform _playerAnimTransform;
	public Transform _playerAnimTransform1;
	public Transform _playerAnimTransform2;
	public Transform _playerAnimCamTransform;

	public Transform _playerAnimTransform_milk;
	public Transform _playerAnimCamTransform_milk;

	public Transform _playerAnimTransform_egg;
	public Transform _playerAnimCamTransform_egg;
	public Transform rotationCam;


	private Animator anim;





	/// <summary>
	/// Holds an item tag; WaitForPickUp reads it only after its 3-second wait, so a new value set
	/// during the wait changes which item is removed.
	/// </summary>
	string veg;

	public GameObject basket1;



	void Start()
	{
		// Started by name so the coroutine can restart itself by the same name.
		StartCoroutine("henanim");

		Debug.Log("this"+PlayerPrefs.GetInt(GameConstants.LevelSelected, 0));
		// The basket is turned on only for saved level values 0 and 3.
		if (PlayerPrefs.GetInt(GameConstants.LevelSelected, 0) == 0|| PlayerPrefs.GetInt(GameConstants.LevelSelected, 0) == 3)
		{
			if (basket1)
			{
				basket1.SetActive(true);
			}
			
		}
	



		// These lookups replace any inspector-assigned uihandler and GSH.
		uihandler = FindObjectOfType<UiHandler>().GetComponent<UiHandler>();
		GSH = GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>();
		anim = gameObject.GetComponent<Animator>();
	}
	/// <summary>
	/// Tag matching is exact and case-sensitive (for example "Potatos"); tags not listed here are
	/// ignored.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{

		Debug.Log("I have saved Data");
		if (other.gameObject.tag == "Tractor")
		{


			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;

			DoorButton.SetActive(true);
		}
		else if (other.gameObject.tag == "TractorTrolly")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			Debug.Log(vehicletag);
			Debug.Log("helo");

			Debug.Log(recenttriggervehicle);
			DoorButton.SetActive(true);
		}
		else if (other.gameObject.tag == "Trolly1")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			Debug.Log(vehicletag);
			Debug.Log("helo Trolly1");

			Debug.Log(recenttriggervehicle);
			DoorButton.SetActive(true);
		}
		else if (other.gameObject.tag == "Harvester")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			DoorButton.SetActive(true);
		}
		else if (other.gameObject.tag == "KitchenCollider")
		{
			
			CookButton.SetActive(true);
		}
		else if (other.gameObject.tag == "Eggs" || other.gameObject.tag == "Carrots" || other.gameObject.tag == "Milk" || other.gameObject.tag == "Peas" || other.gameObject.tag == "Potatos")
		{
			veg = other.gameObject.tag;
			PickButton.SetActive(true);
		}
		else if (other.gameObject.tag == "insideHouse1")
		{
			InHouseCamDis1.SetActive(false);
			InHouseCamDis.SetActive(true);

		}






	}



	/// <summary>
	/// Re-records the vehicle on every physics step of overlap; only the Harvester branch shows the
	/// Door button again here.
	/// </summary>
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Tractor")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
		}
		else if (other.gameObject.tag == "TractorTrolly")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			Debug.Log(vehicletag);
			Debug.Log("helo");
			Debug.Log(recenttriggervehicle);
		}
		else if (other.gameObject.tag == "Trolly1")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			Debug.Log(vehicletag);
			Debug.Log("helo Trolly1");
			Debug.Log(recenttriggervehicle);
		}
		else if (other.gameObject.tag == "Harvester")
		{
			vehicletag = other.gameObject.tag;
			recenttriggervehicle = other.gameObject;
			DoorButton.SetActive(true);
		}
	}
	/// <summary>
	/// Leaving an item hides Pick but keeps veg; leaving insideHouse1 changes nothing.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Tractor")
		{
			vehicletag = null;
			recenttriggervehicle = null;

			DoorButton.SetActive(false);
		}
		else if (other.gameObject.tag == "TractorTrolly")
		{
			vehicletag = null;
			recenttriggervehicle = null;

			DoorButton.SetActive(false);
			Debug.Log(vehicletag);
			Debug.Log("helo");
			Debug.Log(recenttriggervehicle);
		}
		else if (other.gameObject.tag == "Trolly1")
		{
			vehicletag = null;
			recenttriggervehicle = null;

			DoorButton.SetActive(false);
			Debug.Log(vehicletag);
			Debug.Log("helo1");

			Debug.Log(recenttriggervehicle);
		}
		else if (other.gameObject.tag == "Harvester")
		{
			vehicletag = null;
			recenttriggervehicle = null;

			DoorButton.SetActive(false);
		}
		else if(other.gameObject.tag == "Eggs")
		{
			PickButton.SetActive(false);

		}
		else if (other.gameObject.tag == "Carrots")
		{
			PickButton.SetActive(false);

		}
		else if (other.gameObject.tag == "Milk")
		{
			PickButton.SetActive(false);

		}
		else if (other.gameObject.tag == "Peas")
		{
			PickButton.SetActive(false);

		}
		else if (other.gameObject.tag == "Potatos")
		{
			PickButton.SetActive(false);

		}
		else if (other.gameObject.tag == "KitchenCollider")
		{
			CookButton.SetActive(false);
		}


	}

	public void run(bool status)
	{

		anim.SetBool("shouldRun", status);
	}


	public void DoorButtonClick()
	{

		DoorButton.SetActive(false);


		// These two scene steps run before the vehicletag check, so they happen for every branch
		// below.
		Destroy(GameObject.FindGameObjectWithTag("Car_Parking"));
		GameObject.FindGameObjectWithTag("Car_Destination").transform.GetChild(0).gameObject.SetActive(true);
		
		if (vehicletag == "Tractor")
		{
			Debug.Log("Here");

			recenttriggervehicle.transform.GetChild(0).gameObject.SetActive(true);
			changeCam();
			uihandler.ShowFarmerControls(false);

			// The 0.4 s delay outlasts the 0.3 s wait in iskinamectic, which runs on this
			// component, so the Rigidbody is released before the farmer is destroyed.
			Destroy(this.gameObject,0.4f);
		}
		else if (vehicletag == "Harvester")
		{
			recenttriggervehicle.transform.GetChild(0).gameObject.SetActive(true);
			changeCam();
			uihandler.ShowFarmerControls(false);
			// The sibling at index 1 under the same parent is hidden for Harvester and Trolly1.
			transform.parent.GetChild(1).gameObject.SetActive(false);

			Destroy(this.gameObject, 0.4f);
		}
		else if (vehicletag == "TractorTrolly")
		{
			Debug.Log("Here");
			// The trailer's first child is enabled as well, and farmer_controls is hidden directly
			// rather than through uihandler.
			GameObject.FindWithTag("modelTrailer").transform.GetChild(0).gameObject.SetActive(true);
			 recenttriggervehicle.transform.GetChild(0).gameObject.SetActive(true);
			farmer_controls.SetActive(false);


			changeCam();


			Destroy(this.gameObject, 0.4f);
		}
		else if (vehicletag == "Trolly1")
		{
			recenttriggervehicle.transform.GetChild(0).gameObject.SetActive(true);
			// Released at once here; iskinamectic releases it again after 0.3 s and zeroes its
			// velocity.
			recenttriggervehicle.GetComponent<Rigidbody>().isKinematic = false;

			changeCam();
			uihandler.ShowFarmerControls(false);
			transform.parent.GetChild(1).gameObject.SetActive(false);


			Destroy(this.gameObject, 0.4f);
		}


	}



	/// <summary>
	/// Uses the item kind recorded by the last trigger; a pick starts only while that kind's
	/// counter is below its array length, and the Milk branch sets no "pick" trigger.
	/// </summary>
	public void PickButtonClick()
	{
		Debug.Log("PickUp button clicked");
		Debug.Log(veg+ "Here Waht it is");

		if(veg == "Eggs")
		{
			if (eggsPicked < Eggs.Length)
			{
				PickButton.SetActive(false);
				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Carrots")
		{
			if (carrotsPicked < Carrots.Length)
			{

				PickButton.SetActive(false);

				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Milk")
		{
			Debug.Log("Picking milk");

			if (milkPicked < Milk.Length)
			{
				PickButton.SetActive(false);
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if(veg == "Peas")
		{
			if (peasPicked < peas.Length)
			{
				PickButton.SetActive(false);

				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
		
		}
		else if (veg == "Potatos")
		{
			if (potatoesPicked < potato.Length)
			{
				PickButton.SetActive(false);

				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}



		
	}
	/// <summary>
	/// Takes the kind from the caller and stores it in veg; here Eggs sets no "pick" trigger, while
	/// Milk does.
	/// </summary>
	public void PickButtonClick(string value)
	{
		Debug.Log("PickUp button clicked");
		veg = value;
		Debug.Log(veg + "Here Waht it is");

		if (veg == "Eggs")
		{
			if (eggsPicked < Eggs.Length)
			{
				PickButton.SetActive(false);
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Carrots")
		{
			if (carrotsPicked < Carrots.Length)
			{
				PickButton.SetActive(false);
				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Milk")
		{
			Debug.Log("Picking milk");
			if (milkPicked < Milk.Length)
			{
				PickButton.SetActive(false);

				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Peas")
		{
			if (peasPicked < peas.Length)
			{
				PickButton.SetActive(false);
				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}
		else if (veg == "Potatos")
		{
			if (potatoesPicked < potato.Length)
			{
				PickButton.SetActive(false);
				anim.SetTrigger("pick");
				StartCoroutine("WaitForPickUp");
			}
			
		}

	}



	/// <summary>
	/// Besides hiding the HUD, level 0 opens CookingCanvas and level 3 opens CookingCanvas1; other
	/// levels only hide the UI.
	/// </summary>
	public void CookingButtonClicked()
	{
		CookButton.SetActive(false);
		map.SetActive(false);
		pause_Button.SetActive(false);
		rcc_controls.SetActive(false);
		if (GSH.currentLevel == 0)
		{
			CookingCanvas.SetActive(true);

		}
		else if(GSH.currentLevel==3)
		{
			CookingCanvas1.SetActive(true);
		}
	}
	IEnumerator WaitForPickUp()
	{
		



		// After 3 s the item at the counter's index is hidden and a fixed number of basket props
		// shown: eggs 4, carrots 2, milk 2, peas 3, potatoes 3. For example, the first egg hides
		// Eggs[0], shows props 0 to 3 and sets eggsPicked to 1.
		yield return new WaitForSeconds(3);
		if(veg == "Eggs")
		{
			Eggs[eggsPicked].SetActive(false);
			for (int a = 0; a < 4; a++)
			{
				basket1_props_eggs[a].SetActive(true);

			}
			eggsPicked++;
			// Only eggs bring the Pick button back at once; other kinds need the item trigger to
			// be entered again.
			if(eggsPicked<Eggs.Length)
			PickButton.SetActive(true);
		}
		else if (veg == "Carrots")
		{
			Carrots[carrotsPicked].SetActive(false);
			for (int a = 0; a < 2; a++)
			{
				basket1_props_carrot[a].SetActive(true);

			}
			carrotsPicked++;
		}
		else if (veg == "Milk")
		{
			Milk[milkPicked].SetActive(false);
			for (int a = 0; a < 2; a++)
			{
				basket1_props_milk[a].SetActive(true);

			}
			milkPicked++;
		}
		else if (veg == "Peas")
		{
			peas[peasPicked].SetActive(false);
			for (int a = 0; a < 3; a++)
			{
				basket1_props_pea[a].SetActive(true);

			}
			peasPicked++;
		}
		else if (veg == "Potatos")
		{
			potato[potatoesPicked].SetActive(false);
			for (int a = 0; a < 3; a++)
			{
				basket1_props_potato[a].SetActive(true);

			}
			potatoesPicked++;
		}

		yield return new WaitForSeconds(3);
		// After 3 more seconds, the first counter in this order that equals its length is raised
		// one past it; for example, with two carrots, carrotsPicked goes from 2 to 3, and later
		// picks stay blocked.
		if (carrotsPicked == Carrots.Length)
		{
			Debug.Log("Destrroy  helo");
			carrotsPicked++;
		}
		else if (peasPicked == peas.Length)
		{
			Debug.Log("Destrroy  helo");

			peasPicked++;
		}
		else if (potatoesPicked == potato.Length)
		{
			Debug.Log("Destrroy  helo");

			potatoesPicked++;
		}
		else if (eggsPicked == Eggs.Length)
		{
			Debug.Log("Destrroy  helo");

			eggsPicked++;
		}
		else if (milkPicked == Milk.Length)
		{
			Debug.Log("Destrroy  helo");

			milkPicked++;
		}
		// Controls return 6 s after the pick started.
		uihandler.ShowFarmerControls(true);






	}



	public void DestroyMapItem(string tag)
    {
		
	}

	IEnumerator henanim()
	{
		// Each hen plays for 2 s, then a 3 s gap follows before the next; after hen 2 the index
		// resets and the cycle restarts at once. hens must hold at least three entries.
		if (hencount < 3)
		{
			hens[hencount].GetComponent<Animation>().Play();

			yield return new WaitForSeconds(2);

			hens[hencount].GetComponent<Animation>().Stop();
			hencount++;
			yield return new WaitForSeconds(3);
			StartCoroutine("henanim");

		}
		else
		{
			hencount = 0;
			StartCoroutine("henanim");
		}

	}
    public void changeCam()
	{
		// Levels 1 and 4 swap SmoothFollow for RCC_Camera at distance 11 and height 7 on the
		// vehicle; other levels keep SmoothFollow and retarget it.
		if (GSH.currentLevel == 1 || GSH.currentLevel==4)
		{
			RCC_Cam.GetComponent<SmoothFollow>().enabled = false;
			RCC_Cam.GetComponent<RCC_Camera>().enabled = true;
			RCC_Cam.GetComponent<RCC_Camera>().distance = 11;
			RCC_Cam.GetComponent<RCC_Camera>().height = 7;
			RCC_Cam.GetComponent<RCC_Camera>().playerCar = recenttriggervehicle.transform;



		}
		else
		{
			RCC_Cam.GetComponent<SmoothFollow>().target = recenttriggervehicle.transform;
		}



		StartCoroutine(iskinamectic());




		RCC_Cam.SetActive(true);
		Character_Cam.SetActive(false);

	}
	IEnumerator iskinamectic()
	{
		Debug.Log("wait end1");
		GSH.vehicleControls.SetActive(true);

		yield return new WaitForSeconds(0.3f);
		Debug.Log("wait end");
		// The vehicle controls are shown at once, while the body stays kinematic for 0.3 s and is
		// then released at zero velocity.
		recenttriggervehicle.GetComponent<Rigidbody>().isKinematic = false;



		recenttriggervehicle.GetComponent<Rigidbody>().velocity = Vector3.zero;

	}


}
