/*
 * Checks the farmer, vehicle and camera scripts through the Play helper. Each test builds a level
 * with Play.Level, then feeds Play.Do semicolon-separated steps such as enter, exit, click and
 * wait. It then checks which objects are active, what components hold, and what reached Play.Log.
 * Objects compared with null or used as bools follow the stub's rule that a destroyed object
 * equals null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class FarmerTests
{
	[Theory]
	[InlineData("Tractor")]
	[InlineData("Harvester")]
	public void DoorPutsTheFarmerInTheVehicle(string tag)
	{
		var gsh = Play.Level();
		var vehicle = Play.Get("Tractor");
		// For the Harvester case, a new object tagged Harvester takes the tractor's place. It gets
		// a kinematic Rigidbody that the door must switch off (checked last) and a Cutter made
		// with it.
		if (tag == "Harvester")
		{
			vehicle = Play.Make("Harvester", tag: tag);
			vehicle.AddComponent<Rigidbody>().isKinematic = true;
			Play.Make("Cutter", vehicle);
			// It is activated only after its parts are added, so in the stub its scripts get Awake
			// and OnEnable with those parts already present.
			vehicle.SetActive(true);
		}
		Play.Do("enter Farmer " + tag);
		Assert.True(Play.Get("Door").activeSelf);
		Play.Do("click Door; wait 0.4");
		// After the door click and 0.4 s, the vehicle's first child, the destination marker and
		// the vehicle camera are on. The parking object is gone, as are the farmer camera and
		// farmer controls.
		Assert.True(vehicle.transform.GetChild(0).gameObject.activeSelf && Play.Get("DestinationMarker").activeSelf && Play.Get("Car_Parking") == null);
		Assert.True(gsh.Rcc_camera.activeSelf && !gsh.Farmercamera.activeSelf && gsh.vehicleControls.activeSelf && !Play.Get("FarmerControls").activeSelf);
		Assert.Same(vehicle.transform, gsh.Rcc_camera.GetComponent<SmoothFollow>().target);
		// FarmerPrefab == null holds once the farmer is destroyed, because the stub's == treats a
		// destroyed object as null.
		Assert.True(gsh.FarmerPrefab == null && !vehicle.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void LeavingTheVehicleHidesTheDoorAndTheDoorThenDoesNothing()
	{
		var gsh = Play.Level();
		Play.Do("enter Farmer Tractor; exit Farmer Tractor");
		Assert.False(Play.Get("Door").activeSelf);
		// Calling the handler directly after leaving proves the door is inert. A second later the
		// farmer still exists (the implicit bool), Driver is off and the vehicle camera is off.
		gsh.FarmerPrefab.GetComponent<FarmerHandler>().DoorButtonClick();
		Play.Do("wait 1");
		Assert.True(gsh.FarmerPrefab && !Play.Get("Driver").activeSelf && !gsh.Rcc_camera.activeSelf);
	}

	[Fact]
	public void PickShowsOnAnItemAndFillsTheBasketThreeSecondsLater()
	{
		Play.Level();
		Play.Do("enter Farmer Egg1; click Pick");
		Assert.True(Play.Get("Farmer").GetComponent<Animator>().GetBool("pick"));
		// Egg1 is still there at 2.9 s and gone at 3.0 s, pinning the fill delay at three seconds.
		// By then EggProp4 and the basket show.
		Play.Do("wait 2.9");
		Assert.True(Play.Get("Egg1").activeSelf);
		Play.Do("wait 0.1");
		Assert.True(!Play.Get("Egg1").activeSelf && Play.Get("EggProp4").activeSelf && Play.Get("Basket").activeSelf);
	}

	[Fact]
	public void PickingStopsWhenTheItemsRunOut()
	{
		Play.Level();
		// The second pick ends with Egg2 gone. A further Pick with nothing left must then run six
		// seconds without any log line mentioning an exception.
		Play.Do("enter Farmer Egg1; click Pick; wait 3; click Pick; click Pick; wait 3");
		Assert.False(Play.Get("Egg2").activeSelf);
		Play.Do("click Pick; wait 6");
		Assert.DoesNotContain(Play.Log, line => line.Contains("Exception"));
	}

	[Fact]
	public void CookButtonOpensTheLevelsCookingCanvas()
	{
		var gsh = Play.Level();
		// Level() is called without a number here, and that level is expected to open
		// BreakfastCanvas, not LunchCanvas. Opening it hides the Cook button, the map and Pause.
		Play.Do("wait 8; click OK; wait 2; enter Farmer Kitchen; click Cook");
		Assert.True(Play.Get("BreakfastCanvas").activeSelf && !Play.Get("LunchCanvas").activeSelf);
		Assert.False(Play.Get("Cook").activeSelf || gsh.map.activeSelf || Play.Get("Pause").activeSelf);
	}

	[Fact]
	public void HensPlayInTurn()
	{
		Play.Level();
		var hens = new[] { Play.Get("Hen1").GetComponent<Animation>(), Play.Get("Hen2").GetComponent<Animation>() };
		// Hen1 plays first and has stopped by 2 s; Hen2 is playing by 5 s.
		Assert.True(hens[0].isPlaying && !hens[1].isPlaying);
		Play.Do("wait 2");
		Assert.False(hens[0].isPlaying);
		Play.Do("wait 3");
		Assert.True(hens[1].isPlaying);
	}

	[Fact]
	public void RunButtonReachesTheFarmersAnimator()
	{
		Play.Level();
		// Each click on Run toggles the animator's shouldRun, true then false.
		Play.Do("click Run");
		Assert.True(Play.Get("Farmer").GetComponent<Animator>().GetBool("shouldRun"));
		Play.Do("click Run");
		Assert.False(Play.Get("Farmer").GetComponent<Animator>().GetBool("shouldRun"));
	}

	[Fact]
	public void FarmerWalksWhileADirectionIsHeld()
	{
		Play.Level();
		var farmer = Play.Get("Farmer").transform;
		// Each direction click toggles that button held. After one second with Forward and Left
		// held, the farmer is at (-2, 0, 12). Left is then clicked off, and clicking Forward off
		// leaves it there for another second. Assert.Equal uses the stub's Vector3 equality, which
		// allows a distance under 1e-5.
		Play.Do("click Forward; click Left; wait 1; click Left");
		Assert.Equal(new Vector3(-2, 0, 12), farmer.position);
		Play.Do("click Forward; wait 1");
		Assert.Equal(new Vector3(-2, 0, 12), farmer.position);
	}

	[Fact]
	public void UiHandlerShowsFarmerOrCarControlsAtZeroGas()
	{
		Play.Level();
		var ui = Object.FindObjectOfType<UiHandler>();
		// Gas is set to 1 first, so reading 0 afterwards shows that switching the controls resets
		// it.
		Object.FindObjectOfType<RCC_MobileButtons>().gasInput = 1;
		ui.ShowCarControls(true);
		ui.ShowFarmerControls(false);
		Assert.True(Play.Get("VehicleControls").activeSelf && !Play.Get("FarmerControls").activeSelf);
		Assert.Equal(0, Object.FindObjectOfType<RCC_MobileButtons>().gasInput);
		ui.ShowCarControls(false);
		Assert.False(Play.Get("VehicleControls").activeSelf);
	}

	[Fact]
	public void DriveModeSwapsTheFarmerAndPointsTheCamera()
	{
		var gsh = Play.Level(1);
		var rig = Play.Make("DriveRig");
		// Play.Make with rig as its second argument makes the on-land farmer, cab farmer, camera
		// target, stand-alone harvester and cutter for both handlers.
		var (land, cab, target, standAlone, cutter) = (Play.Make("OnLand", rig), Play.Make("InCab", rig), Play.Make("CabTarget", rig), Play.Make("Harvester1", rig), Play.Make("Cutter1", rig));
		var detection = rig.AddComponent<DetectionHandler>();
		(detection.farmeronland, detection.vehiclefarmer, detection.Target, detection.StandAloneharvestor, detection.HarvestorCutter) = (land, cab, target, standAlone, cutter);
		var driving = rig.AddComponent<FarmerDrivringHandler>();
		(driving.farmeronland, driving.vehiclefarmer) = (land, cab);
		// The rig and the land farmer are switched on only after the fields are set, so the
		// handlers wake with their references filled.
		rig.SetActive(true);
		land.SetActive(true);
		Play.Do("wait 0.02");
		var camera = Object.FindObjectOfType<RCC_Camera>();
		// Both handlers' BeginDriveMode are checked the same way. Before each one, playerCar is
		// cleared and the farmer camera turned back on, so each pass proves its own effect.
		// ExitDriveMode from the detection handler then undoes either.
		foreach (var begin in new System.Action[] { detection.BeginDriveMode, driving.BeginDriveMode })
		{
			camera.playerCar = null;
			gsh.Farmercamera.SetActive(true);
			begin();
			Assert.True(!land.activeSelf && cab.activeSelf && !gsh.Farmercamera.activeSelf);
			Assert.Same(target.transform, camera.playerCar);
			detection.ExitDriveMode();
			// A message with no method to receive it is ignored here, whereas Unity's SendMessage
			// with this signature logs an error that there is no receiver.
			Assert.True(land.activeSelf && !cab.activeSelf);
		}
		standAlone.SetActive(true);
		// enableHarvester swaps the stand-alone harvester for the cutter.
		detection.enableHarvester();
		Assert.True(!standAlone.activeSelf && cutter.activeSelf);
	}
}
