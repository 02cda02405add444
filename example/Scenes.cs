// The engine's part of the start: builds each scene's objects when SceneManager loads it, wired as the
// game's scenes wire them (names, tags, children, fields). Plain objects and blank assets stand for
// the art. MainMenu is a blank placeholder; any other scene name gets the gameplay objects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>
	/// Maps each name passed to Make to the object made last under it: a later object of the same
	/// name replaces the entry, and renaming an object afterwards leaves it under its first name.
	/// </summary>
	static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();
	/// <summary>
	/// Register returns early once this is set, so sceneLoaded gets Build only once; a second
	/// subscription would build every gameplay object twice per load.
	/// </summary>
	static bool registered;

	static readonly string[] Objectives =
	{
		"Pick the eggs from the farm and cook breakfast in the kitchen.",
		"Drive the tractor to the spot marked on your map.",
		"Fuel up and take the tractor to the field.",
		"Collect the vegetables and cook lunch for the family.",
		"Tow the trailer to the city market.",
		"Plough the field until every crop is cleared.",
		"Harvest the wheat with the harvester.",
		"Take the loaded trailer to the destination.",
		"Seed the field with the seeder.",
		"Water the field with the water tanker.",
	};

	/// <summary>Builds each scene as it loads, from now on; the ad service gets its settings.</summary>
	public static void Register()
	{
		if (registered)
			return;
		registered = true;
		ConsoliAds.Instance.rateUsURL = "market://details?id=com.example.farm";
		ConsoliAds.Instance.supportEmail = "support@example.com";
		// Host raises sceneLoaded at the end of a frame, after destroying every root that
		// DontDestroyOnLoad does not keep, so Build fills an emptied scene and the new scripts get
		// Start on the next frame.
		SceneManager.sceneLoaded += (scene, mode) => Build(scene.name);
	}

	/// <summary>The object of that name built last, active or not; null once destroyed.</summary>
	public static GameObject Get(string name) => built.TryGetValue(name, out var found) ? found : null;

	/// <summary>
	/// An object made inactive, or hung under an inactive parent, gets no Start or Update from Host
	/// until it and all its parents are active; a null parent leaves it at the root.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.SetParent(parent?.transform);
		made.SetActive(active);
		return built[name] = made;
	}

	/// <summary>An object that triggers and colliders reach: it has a collider.</summary>
	public static GameObject Body(string name, GameObject parent, string tag = "Untagged", bool active = true)
	{
		var made = Make(name, parent, active, tag);
		// This collider is what the enter, stay and exit commands pass on, as
		// other.GetComponent<Collider>(), to the script they reach.
		made.AddComponent<BoxCollider>();
		return made;
	}

	/// <summary>
	/// The click command reaches the listener through GameObject.Find, so the button and its
	/// parents must be active when it is clicked.
	/// </summary>
	static GameObject Button(string name, GameObject parent, UnityAction onClick, bool active = true)
	{
		var made = Make(name, parent, active);
		made.AddComponent<Button>().onClick.AddListener(onClick);
		return made;
	}

	/// <summary>A button that one click holds down and the next lets go, for pointer down and up.</summary>
	static void Hold(string name, GameObject parent, UnityAction press, UnityAction release)
	{
		// Each Hold call captures its own flag: the first click of Forward flips it to true and
		// runs forwardMove, the second flips it back and runs forwardRelease.
		bool held = false;
		Button(name, parent, () => ((held = !held) ? press : release)());
	}

	/// <summary>
	/// Names count from 1, so Many("Egg", 2, world) makes Egg1 and Egg2, each a Body with the same
	/// tag and active state.
	/// </summary>
	static GameObject[] Many(string name, int count, GameObject parent, bool active = true, string tag = "Untagged") =>
		Enumerable.Range(1, count).Select(i => Body(name + i, parent, tag, active)).ToArray();

	static void Build(string scene)
	{
		if (scene == GameConstants.LoadingScene)
			Make("Loading", null).AddComponent<Loading>();
		else if (scene != GameConstants.HomeScene)
			BuildGamePlay(); // GamePlay, and the level scenes such as Level01 that hold the same objects
	}

	static void BuildGamePlay()
	{
		// Every root made here starts inactive and is switched on only at the end, so Host starts
		// and updates none of their scripts before all fields and listeners below are set.
		var sound = Make("SoundManager", null, false);
		var soundManager = sound.AddComponent<SoundManager_Script>();
		soundManager.gpSound = new AudioClip { name = "GamePlayMusic" };
		soundManager.levelFail = new AudioClip { name = "LevelFail" };
		soundManager.levelComplete = new AudioClip { name = "LevelComplete" };
		// The three AudioSources share one object, so each is kept in its own field;
		// GetComponent<AudioSource>() would return only one of them.
		soundManager.musicSource = sound.AddComponent<AudioSource>();
		soundManager.clickSource = sound.AddComponent<AudioSource>();
		soundManager.clickSource.clip = new AudioClip { name = "ButtonClick" };
		soundManager.levelEndSource = sound.AddComponent<AudioSource>();

		var world = Make("Environment", null, false);
		var tractor = Body("Tractor", world, "Tractor");
		tractor.AddComponent<Rigidbody>().isKinematic = true;
		tractor.AddComponent<RCC_CarControllerV3>();
		Make("Driver", tractor, false);
		var rig = Make("FarmerRig", world);
		var farmer = Body("Farmer", rig, "Farmer", false);
		var farmerCamera = Make("FarmerCamera", rig, false);
		farmerCamera.AddComponent<SmoothFollow>().target = farmer.transform;
		var rccCamera = Make("RCCCamera", world, false);
		rccCamera.AddComponent<SmoothFollow>();
		rccCamera.AddComponent<RCC_Camera>().enabled = false;
		Body("Car_Parking", world, "Car_Parking");
		Make("DestinationMarker", Make("Car_Destination", world, tag: "Car_Destination"), false);
		var city = Make("City", world, false);
		var bumps = Make("BumpPatches", world);
		foreach (var patch in Many("bumps", 3, bumps))
			patch.AddComponent<SetmyCount>().isBumps = true;
		var crops = Make("WheatCrops", world);
		foreach (var crop in Many("crop", 4, crops))
		{
			// Each crop is renamed after Make, so GameObject.Find("crops") can match any of the
			// four, while built still holds them as crop1 to crop4.
			crop.name = "crops";
			crop.AddComponent<SetmyCount>().isCrops = true;
		}

		var handlerObject = Make("Gameplay_Script", null, false);
		var gsh = handlerObject.AddComponent<Gameplay_Script_Handler>();
		var destination = Body("Destination", world);
		destination.AddComponent<destination_script>().Game_Play_Script = gsh;
		Body("FailZone", world).AddComponent<levelfai_collider>().Game_Play_Script = gsh;

		var canvas = Make("Canvas", null, false);
		canvas.AddComponent<RCC_MobileButtons>();
		var uiHandler = canvas.AddComponent<UiHandler>();
		var controller = canvas.AddComponent<controllerscript>();
		var pause = Make("PauseMenu", canvas, false);
		Button("Resume", pause, gsh.resume_game_play);
		Button("Restart", pause, gsh.restart_game_play);
		Button("Home", pause, gsh.home);
		var failed = Make("LevelFailed", canvas, false);
		// Restart and Home recur across dialogs: built keeps only the last of each, while the
		// click command takes whatever GameObject.Find returns, which needs the dialog holding it
		// to be active.
		Button("Restart", failed, gsh.restart_game_play);
		Button("Home", failed, gsh.home);
		var complete = Make("LevelComplete", canvas, false);
		var next = Button("Next", complete, gsh.next_button_pressed);
		Button("Home", complete, gsh.home);
		var rate = Make("RateUs", canvas, false);
		Button("Rate", rate, gsh.rateUSButton);
		Button("NotNow", rate, gsh.not_now_rate);
		var objective = Make("LevelObjective", canvas, false);
		var objectiveText = Make("ObjectiveText", Make("Panel", objective)).AddComponent<Text>();
		Button("OK", objective, gsh.Ok_dailoug_pressed);
		var map = Make("Map", canvas, false);
		var pauseButton = Button("Pause", canvas, gsh.pause_game_play, false);
		var farmerControls = Make("FarmerControls", canvas, false);
		Hold("Forward", farmerControls, controller.forwardMove, controller.forwardRelease);
		Hold("Back", farmerControls, controller.backMove, controller.backRelease);
		Hold("Right", farmerControls, controller.RightMove, controller.RightRelease);
		Hold("Left", farmerControls, controller.LeftMove, controller.LeftRelease);
		Hold("Run", farmerControls, () => controller.runButtonClick(true), () => controller.runButtonClick(false));
		var vehicleControls = Make("VehicleControls", canvas, false);
		// Gas and Brake have no Button, so the click command does nothing on them.
		Make("Gas", vehicleControls);
		Make("Brake", vehicleControls);
		uiHandler.farmercontrols = new[] { farmerControls };
		uiHandler.vehiclecontrols = new[] { vehicleControls };

		var farmerHandler = farmer.AddComponent<FarmerHandler>();
		farmer.AddComponent<BasicBehaviour>();
		farmer.AddComponent<Animator>();
		farmerHandler.DoorButton = Button("Door", canvas, controller.DoorButtonClick, false);
		farmerHandler.PickButton = Button("Pick", canvas, controller.PickButtonClick, false);
		farmerHandler.CookButton = Button("Cook", canvas, controller.CookingButtonClick, false);
		farmerHandler.map = map;
		farmerHandler.pause_Button = pauseButton;
		farmerHandler.rcc_controls = vehicleControls;
		farmerHandler.farmer_controls = farmerControls;
		farmerHandler.Character_Cam = farmerCamera;
		farmerHandler.RCC_Cam = rccCamera;
		farmerHandler.hens = Many("Hen", 3, world);
		foreach (var hen in farmerHandler.hens)
			hen.AddComponent<Animation>();
		farmerHandler.Eggs = Many("Egg", 2, world, tag: "Eggs");
		farmerHandler.Carrots = Many("Carrot", 1, world, tag: "Carrots");
		farmerHandler.Milk = Many("Milk", 1, world, tag: "Milk");
		farmerHandler.peas = Many("Peas", 1, world, tag: "Peas");
		farmerHandler.potato = Many("Potato", 1, world, tag: "Potatos");
		var basket = farmerHandler.basket1 = Make("Basket", world, false);
		// Basket props: 4 egg, 2 carrot, 2 milk, 3 pea and 3 potato, all inactive under the
		// inactive Basket.
		farmerHandler.basket1_props_eggs = Many("EggProp", 4, basket, false);
		farmerHandler.basket1_props_carrot = Many("CarrotProp", 2, basket, false);
		farmerHandler.basket1_props_milk = Many("MilkProp", 2, basket, false);
		farmerHandler.basket1_props_pea = Many("PeaProp", 3, basket, false);
		farmerHandler.basket1_props_potato = Many("PotatoProp", 3, basket, false);
		farmerHandler.kitchen_collider = Body("Kitchen", world, "KitchenCollider");

		var breakfast = Make("Breakfast", canvas, false);
		var breakfastCanvas = farmerHandler.CookingCanvas = Make("BreakfastCanvas", canvas, false);
		var pot = Make("Pot", breakfastCanvas);
		cooking_script breakfastItem = null;
		foreach (var item in Many("BreakfastItem", 3, breakfastCanvas))
		{
			breakfastItem = item.AddComponent<cooking_script>();
			(breakfastItem.cooking_canvas, breakfastItem.breakfast, breakfastItem.Game_Play_Script, breakfastItem.pot) = (breakfastCanvas, breakfast, gsh, pot);
			item.AddComponent<Button>().onClick.AddListener(breakfastItem.itemClicked);
		}
		// After the loop breakfastItem is BreakfastItem3's script, so BreakfastOK calls ok_button
		// on it; with a count of 0 it would stay null and this line would throw.
		Button("BreakfastOK", breakfast, breakfastItem.ok_button);
		var lunch = Make("Lunch", canvas, false);
		var lunchCanvas = farmerHandler.CookingCanvas1 = Make("LunchCanvas", canvas, false);
		var lunchPot = Make("LunchPot", lunchCanvas);
		cooking_script2 lunchItem = null;
		foreach (var item in Many("LunchItem", 4, lunchCanvas))
		{
			// Lunch items also get the map, the pause button and both control sets, which
			// breakfast items are not given; LunchOK then goes to LunchItem4's script.
			lunchItem = item.AddComponent<cooking_script2>();
			(lunchItem.cooking_canvas1, lunchItem.lunch, lunchItem.Game_Play_Script, lunchItem.pot) = (lunchCanvas, lunch, gsh, lunchPot);
			(lunchItem.map, lunchItem.pause_Button, lunchItem.rcc_controls, lunchItem.farmer_controls) = (map, pauseButton, vehicleControls, farmerControls);
			item.AddComponent<Button>().onClick.AddListener(lunchItem.itemClicked);
		}
		Button("LunchOK", lunch, lunchItem.ok_button);

		// Ten levels, one per entry of Objectives; a longer array would throw at Objectives[i].
		gsh.Levels = new Gameplay_Script_Handler.Level[10];
		for (int i = 0; i < gsh.Levels.Length; i++)
		{
			var level = Make("Level" + i, world, false);
			var start = Make("Start" + i, level);
			// Starts sit 20 units apart on x: level 3 starts at (60, 0, 10).
			start.transform.position = new Vector3(20 * i, 0, 10);
			bool onFoot = i == 0 || i == 3; // breakfast and lunch are cooked on foot
			// Levels 0 and 3 get StartWithDriver true and StartWithRCC false, the other eight the
			// reverse; all share the one tractor as their vehicle.
			gsh.Levels[i] = new Gameplay_Script_Handler.Level
			{
				levelObject = level,
				startingLocation = start.transform,
				Vehicle = new[] { tractor },
				ObjectiveText = Objectives[i],
				StartWithDriver = onFoot,
				StartWithRCC = !onFoot,
			};
		}
		gsh.Alldialogs = new Gameplay_Script_Handler.Dialogs
		{
			PauseMenu = pause,
			levelComplete = complete,
			levelFailed = failed,
			levelObjective = objective,
			rate_us_dialoug = rate,
		};
		// The dialogs are handed over twice, inside Alldialogs and as separate fields, so a
		// replaced dialog must be set in both.
		gsh.objective_dailoug = objective;
		gsh.rate_us_dialoug = rate;
		gsh.objectiveText = objectiveText;
		gsh.map = map;
		gsh.CommonControls = new[] { pauseButton };
		gsh.Rcc_camera = rccCamera;
		gsh.FarmerPrefab = farmer;
		gsh.CowPrefeb = Make("Cow", world, false);
		gsh.Farmercamera = farmerCamera;
		// The first five children of FarmerControls are Forward, Back, Right, Left and Run, in the
		// order of the Hold calls; GetChild throws if fewer exist.
		gsh.FarmerControls = Enumerable.Range(0, 5).Select(i => farmerControls.transform.GetChild(i).gameObject).ToArray();
		gsh.NextButton = next;
		gsh.CityEnv = city;
		gsh.bumpPatches = bumps;
		gsh.Wheat1Grown = crops;
		gsh.vehicleControls = vehicleControls;

		// Switched on only now, with every field set; their scripts get Start on the next Host
		// frame.
		foreach (var root in new[] { sound, world, canvas, handlerObject })
			root.SetActive(true);
	}
}
