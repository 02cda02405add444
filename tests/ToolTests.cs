/*
 * Sets up a level-2 tractor hitch, a ground tool with a ToolAttacher, an attach button and a
 * destination marker pointing at a parking spot. Hitch contact shows the button for that tool and
 * leaving hides it. Clicking the button attaches the hitch child matching the tool, removes the
 * ground tool and aims the arrow at the spot. Special tools are also covered: one with no matching
 * child, and the trolley.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolTests
{
	/// <summary>
	/// A single shared sprite, so Assert.Same can check that the button shows this exact icon.
	/// </summary>
	static readonly Sprite SeederIcon = new Sprite();

	/// <summary>A ground tool, its attach button and a hitch holding the given tools, in level 2.</summary>
	static ToolButtonBehaviour Tool(string name, params string[] hitchTools)
	{
		var gsh = Play.Level(2);
		var hitch = Play.Make("Hitch", tag: "Hock");
		foreach (var tool in hitchTools)
			Play.Make(tool, hitch).SetActive(tool == "Highlighter");
		var button = Play.Make("Attach", Play.Get("Canvas"));
		button.AddComponent<Image>();
		var behaviour = button.AddComponent<ToolButtonBehaviour>();
		(behaviour.gsh, behaviour.seeder) = (gsh, SeederIcon);
		button.AddComponent<Button>().onClick.AddListener(behaviour.AttachButtonFunctionalty);
		var ground = Play.Make(name);
		ground.AddComponent<ToolAttacher>().atttachbutton = button;
		var marker = Play.Make("cp1");
		var arrow = Play.Make("Arrow");
		arrow.AddComponent<Arrowm>();
		var spot = Play.Make("Spot");
		spot.transform.position = new Vector3(10, 0, 0);
		var destination = marker.AddComponent<Desitnation_Marker>();
		(destination.arrowPointer, destination.finalParkingSpot) = (arrow.GetComponent<Arrowm>(), new[] { spot });
		foreach (var made in new[] { hitch, ground, marker, spot })
			made.SetActive(true);
		// The ground tool meets the hitch, which should show the attach button for it.
		Play.Do("wait 0.02; enter " + name + " Hitch; wait 0.02");
		return behaviour;
	}

	[Fact]
	public void HitchEnteringShowsTheAttachButtonForThatToolAndLeavingHidesIt()
	{
		var button = Tool("seeder", "seeder");
		Assert.True(button.gameObject.activeSelf);
		Assert.Same(Play.Get("seeder"), button.groundtool);
		Assert.Same(Play.Get("Hitch"), button.hock);
		Play.Do("exit seeder Hitch");
		Assert.False(button.gameObject.activeSelf);
		// Leaving also clears the button's ground tool.
		Assert.Null(button.groundtool);
	}

	[Fact]
	public void AttachTurnsOnTheHitchToolAndPointsTheArrowAtTheFinalSpot()
	{
		var button = Tool("seeder", "Highlighter", "seeder");
		Assert.Same(SeederIcon, button.GetComponent<Image>().sprite);
		var ground = button.groundtool;
		Play.Do("click Attach; wait 0.1");
		// The seeder is the hitch's second child, so attaching shows child 1 and hides the
		// Highlighter.
		Assert.True(Play.Get("Hitch").transform.GetChild(1).gameObject.activeSelf && !Play.Get("Highlighter").activeSelf);
		Assert.True(!button.gameObject.activeSelf && ground == null && Play.Get("Arrow").activeSelf);
		// The spot lies along +x from the arrow, so the arrow faces Vector3.right.
		Assert.Equal(Quaternion.LookRotation(Vector3.right), Play.Get("Arrow").transform.rotation);
	}

	[Fact]
	public void OnlyOneToolAttachesAndOneWithNoHitchChildAttachesNothing()
	{
		var button = Tool("Levelar", "seeder");
		Play.Do("click Attach; wait 0.2");
		// Levelar has no matching hitch child: the button and tool stay, yet the static attached
		// flag is set.
		Assert.True(button.gameObject.activeSelf && Play.Get("Levelar") != null && GameConstants.IsTructorToolAttached);
		button.groundtool = Play.Get("seeder");
		Play.Do("click Attach; wait 0.2");
		// With that flag set, a second attach does not show the seeder.
		Assert.False(Play.Get("seeder").activeSelf);
	}

	[Fact]
	public void TrollyBringsOutTheLevelFourTrolley()
	{
		var button = Tool("Trolly");
		// The level-4 trolley objects are given to the handler after setup, and the click then
		// reveals them.
		button.gsh.TrollyLvl4 = Play.Make("TrollyLvl4");
		button.gsh.TrollyCowsLvl4Loaded = Play.Make("CowsLoaded");
		Play.Do("click Attach; wait 0.2");
		Assert.True(Play.Get("TrollyLvl4").activeSelf && Play.Get("CowsLoaded").activeSelf && Play.Get("Trolly") == null);
	}
}
