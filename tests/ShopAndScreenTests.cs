/*
 * Covers the in-level buy and sell shop canvases, the breakfast and lunch cooking canvases,
 * tutorial hint volumes, rotating hint text and the privacy button. Most tests build objects
 * inactive with Play.Make, fill in every public field, and only then activate them, so each
 * script's startup sees complete references. Player contact is simulated with the enter and exit
 * commands, and later checks read visibility, positions, cursor state, label text or the log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndScreenTests
{
	[Fact]
	public void ShopTriggersOpenTheirCanvasAndItemsFlyToThePotThenComplete()
	{
		var gsh = Play.Level(1);
		// Waits past the objective dialog so the map, Pause and vehicle controls are showing
		// before the shop hides them.
		Play.Do("wait 8; click OK; wait 2");
		var (map, pause, car, farmer) = (gsh.map, Play.Get("Pause"), Play.Get("VehicleControls"), Play.Get("FarmerControls"));
		// Turned on so the test can see the shop hide the farmer controls too.
		farmer.SetActive(true);
		var (buying, selling) = (Play.Make("BuyCanvas", Play.Get("Canvas")), Play.Make("SellCanvas", Play.Get("Canvas")));
		var (pot, bag, money) = (Play.Make("ShopPot"), Play.Make("Bag"), Play.Make("Money"));
		(pot.transform.position, bag.transform.position) = (new Vector3(5, 5, 0), new Vector3(0, 5, 5));
		var buy = Play.Make("BuyZone").AddComponent<displayBuyingCanvas>();
		(buy.buying_Canvas, buy.map, buy.pause_Button, buy.rcc_controls, buy.farmer_controls) = (buying, map, pause, car, farmer);
		var sell = Play.Make("SellZone").AddComponent<displaySellingCanvas>();
		(sell.sell_Crop, sell.map, sell.pause_Button, sell.rcc_controls, sell.farmer_controls) = (selling, map, pause, car, farmer);
		var buyItems = Enumerable.Range(1, 2).Select(i => Play.Make("Buy" + i, buying).AddComponent<buyingScript>()).ToArray();
		foreach (var item in buyItems)
			(item.Buying_Canvas, item.Game_Play_Script, item.pot, item.map, item.pause_Button, item.rcc_controls, item.farmer_controls) = (buying, gsh, pot, map, pause, car, farmer);
		var sellItems = Enumerable.Range(1, 3).Select(i => Play.Make("Sell" + i, selling).AddComponent<sellingCropScript>()).ToArray();
		foreach (var item in sellItems)
			(item.SellingCrop_Canvas, item.Game_Play_Script, item.pot, item.bag, item.money, item.map, item.pause_Button, item.rcc_controls, item.farmer_controls) = (selling, gsh, pot, bag, money, map, pause, car, farmer);
		// Everything is activated only after every field above is set.
		foreach (var made in buyItems.Concat<Component>(sellItems).Select(c => c.gameObject).Concat(new[] { buy.gameObject, sell.gameObject, pot, bag, money }))
			made.SetActive(true);
		Play.Do("enter BuyZone Tractor");
		// Entering hides the zone itself, the map, Pause and both control sets while the buy
		// canvas opens.
		Assert.True(buying.activeSelf && !buy.gameObject.activeSelf && !map.activeSelf && !pause.activeSelf && !car.activeSelf && !farmer.activeSelf);
		buyItems[0].itemClicked();
		Play.Do("wait 1");
		// Within a second a clicked item has flown onto the pot and shrunk to nothing.
		Assert.True(buyItems[0].transform.position == pot.transform.position && buyItems[0].transform.localScale == Vector3.zero);
		buyItems[1].itemClicked();
		Play.Do("wait 2");
		// Two items complete the buy canvas: it closes, the controls return, and the level
		// completes.
		Assert.True(!buying.activeSelf && car.activeSelf && farmer.activeSelf && gsh.Alldialogs.levelComplete.activeSelf);
		// Resets the handler's first-result-wins flag and the dialog so that the sell round can
		// complete the level again.
		gsh.level_complete_or_fail_event = false;
		gsh.Alldialogs.levelComplete.SetActive(false);
		Play.Do("enter SellZone Tractor");
		Assert.True(selling.activeSelf && !car.activeSelf);
		sellItems[0].itemClicked();
		sellItems[1].itemClicked();
		Play.Do("wait 2");
		// Two of the three sell items leave the canvas open, with the money moved to the bag.
		Assert.True(selling.activeSelf && money.transform.position == bag.transform.position);
		sellItems[2].itemClicked();
		Play.Do("wait 2");
		// The third item closes the canvas and completes the level.
		Assert.True(!selling.activeSelf && car.activeSelf && gsh.Alldialogs.levelComplete.activeSelf);
	}

	[Fact]
	public void BreakfastAndLunchCanvasesCompleteAfterTheirItemsAndOk()
	{
		var gsh = Play.Level();
		// With no saved level the farmer cooks breakfast: three items and 3 s close the canvas and
		// show the Breakfast object, and then OK completes.
		Play.Do("enter Farmer Kitchen; click Cook; click BreakfastItem1; click BreakfastItem2; click BreakfastItem3; wait 3");
		Assert.True(!Play.Get("BreakfastCanvas").activeSelf && Play.Get("Breakfast").activeSelf);
		Play.Do("click BreakfastOK");
		Assert.True(gsh.Alldialogs.levelComplete.activeSelf);
		gsh = Play.Level(3);
		// The waits clear the objective and bring back the controls before the farmer walks into
		// the kitchen.
		Play.Do("wait 8; click OK; wait 2.2; enter Farmer Kitchen; click Cook");
		// Level 3 cooks lunch, not breakfast.
		Assert.True(Play.Get("LunchCanvas").activeSelf && !Play.Get("BreakfastCanvas").activeSelf);
		Play.Do("click LunchItem1; click LunchItem2; click LunchItem3; click LunchItem4; wait 3; click LunchOK");
		// A first level-3 completion shows the rate dialog, as in the level flow tests.
		Assert.True(gsh.rate_us_dialoug.activeSelf && !Play.Get("LunchCanvas").activeSelf);
		Assert.True(Play.Get("Pause").activeSelf && Play.Get("VehicleControls").activeSelf && Play.Get("FarmerControls").activeSelf);
	}

	[Fact]
	public void ItemCountIsSharedByTheCanvasItemsAndStartsAgainAfterARound()
	{
		Play.Level();
		var canvas = Play.Get("BreakfastCanvas");
		canvas.SetActive(true);
		// Clicking the same item twice counts twice, because the items share one count, so three
		// clicks close the canvas.
		Play.Do("click BreakfastItem1; click BreakfastItem1; click BreakfastItem2; wait 3");
		Assert.False(canvas.activeSelf);
		canvas.SetActive(true);
		Play.Do("click BreakfastItem3; click BreakfastItem3; wait 3");
		// The count restarted after the first round, so two clicks leave the canvas open, and the
		// third closes it.
		Assert.True(canvas.activeSelf);
		Play.Do("click BreakfastItem3; wait 3");
		Assert.False(canvas.activeSelf);
	}

	/// <summary>A tutorial with a hint volume for each message, and the player beside it.</summary>
	static void Hints(params string[] messages)
	{
		// Walker is tagged Player so the volumes treat it as the player; the tutorial is activated
		// last, after its volumes.
		Play.Level(1);
		Play.Make("Walker", tag: "Player").SetActive(true);
		var tutorial = Play.Make("Tutorial");
		tutorial.AddComponent<ControlsTutorial>();
		for (int i = 0; i < messages.Length; i++)
		{
			Play.Make("Volume" + i, tutorial).AddComponent<HintManagement>().message = messages[i];
			Play.Get("Volume" + i).SetActive(true);
		}
		tutorial.SetActive(true);
	}

	[Fact]
	public void HintVolumeFadesItsMessageInAndOutAndClicksHideTheCursor()
	{
		Hints("Tap the door to drive");
		Play.Do("enter Volume0 Walker; wait 1");
		Assert.Equal("Tap the door to drive", Host.Labels.Single().text);
		// One second after entering, the message is about half faded in; the precision compares to
		// one decimal place.
		Assert.Equal(0.5f, Host.Labels.Single().color.a, 1);
		Play.Do("wait 1.2; exit Volume0 Walker; wait 1");
		// One second after leaving, it is about half faded out, and the volume has been destroyed.
		Assert.Equal(0.5f, Host.Labels.Single().color.a, 1);
		Assert.True(Play.Get("Volume0") == null);
		Play.Do("key Mouse0");
		Assert.False(Cursor.visible);
		Play.Do("key Escape");
		// Escape shows the cursor again and unlocks it.
		Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
	}

	[Fact]
	public void HintVolumeShowsItsMessageOnceOnly()
	{
		Hints("Drive here", "Pick the eggs");
		Play.Do("enter Volume0 Walker; enter Volume1 Walker; enter Volume0 Walker; wait 0.02");
		// Entering Volume0 again does not bring its message back, so the single label keeps the
		// second message.
		Assert.Equal("Pick the eggs", Host.Labels.Single().text);
	}

	[Fact]
	public void HintsChangeEveryTwoSecondsAndNeverRepeatInARow()
	{
		Play.Level(1);
		Hint_Populate_Data.enableHints = true;
		// A fixed seed makes the random picks the same on every run.
		Random.InitState(3);
		var hints = Play.Make("Hints");
		var text = hints.AddComponent<Text>();
		hints.AddComponent<Hint_Populate_Data>().hint_data = new[] { "Fuel up", "Watch the road" };
		hints.SetActive(true);
		// The 1-second offset samples midway between changes, which come every 2 s.
		Play.Do("wait 1");
		var shown = Enumerable.Range(0, 6).Select(i => { var now = text.text; Play.Do("wait 2"); return now; }).ToArray();
		Assert.All(shown, hint => Assert.StartsWith("Hint: ", hint));
		// Each sample is paired with the one before it, so no hint may show twice in a row; with
		// two hints this means they alternate.
		Assert.All(shown.Skip(1).Zip(shown), pair => Assert.NotEqual(pair.First, pair.Second));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void PrivacyButtonTakesTheFirstFlaggedStoresLinkAndOpensItOnClick(int store)
	{
		Play.Level(1);
		var button = Play.Make("Privacy", Play.Get("Canvas"));
		var privacy = button.AddComponent<Privacy_EventHandler>();
		privacy.privacyLinks = Enumerable.Range(0, 5).Select(i => "https://example.com/privacy/" + i).ToArray();
		privacy.privacyImages = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
		// Only the flags from index store onwards are set, so the first set flag is at that index;
		// for example store 2 sets the last three flags and expects link and image 2.
		foreach (var flag in new[] { "vitalStore", "pelderixStore", "titanStore", "whiplashStore", "tgfStore" }.Skip(store))
			typeof(Privacy_EventHandler).GetField(flag).SetValue(privacy, true);
		button.AddComponent<Image>();
		button.AddComponent<Button>();
		button.SetActive(true);
		// One frame lets the button pick its link and image before the click.
		Play.Do("wait 0.02; click Privacy");
		Assert.Contains("Application.OpenURL https://example.com/privacy/" + store, Play.Log);
		Assert.Same(privacy.privacyImages[store], button.GetComponent<Image>().sprite);
	}
}
