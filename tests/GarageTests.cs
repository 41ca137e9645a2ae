/*
 * Tests the garage scene by starting a player from a prefs file and clicking robot buttons, part
 * lists, tabs, and the assemble and break buttons. The tests then compare the shown tree and the
 * prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// The slot colour of the part picked for the current robot.
	/// </summary>
	static string picked = "RGBA(1.000, 0.800, 0.200, 1.000)";
	/// <summary>
	/// The slot colour of a part already fitted to another robot.
	/// </summary>
	static string fittedElsewhere = "RGBA(0.500, 0.500, 0.500, 1.000)";

	[Fact]
	public void ListsTheSavedRobotsWithTheirModels ()
	{
		Player player = Play.Start (Play.Prefs ("Armor3=3\nLeg3=11\n"));
		// Slot 4 has no saved parts, so its holders show empty.
		Assert.Contains ("RobotSlot3\n    ArmorHolder\n      데빌클로\n    LegHolder\n      탱커\n  RobotSlot4\n    ArmorHolder\n    LegHolder\n", Play.Show (player, "RobotList"));
	}

	[Fact]
	public void RobotButtonLoadsTheSavedRobotIntoThePreview ()
	{
		Player player = Play.Start (Play.Prefs ("Armor3=3\nLeg3=11\nArmor4=5\nLeg4=9\n"), "RobotButton3 OnClick");
		Assert.Contains ("RobotButton3 RGBA(0.300, 0.600, 1.000, 1.000)", Play.Show (player, "RobotButtons"));
		Assert.Contains ("ArmorModel\n      데빌클로\n    LegModel\n      탱커\n  WeightBar fill (1.00, 0.56)", Play.Show (player, "RobotPreview"));
		// A saved robot whose weapon is heavier than its legs carry is shown overweight.
		Play.Do (player, "RobotButton4 OnClick");
		Assert.StartsWith ("RobotPreview RGBA(1.000, 0.300, 0.300, 1.000)\n", Play.Show (player, "RobotPreview"));
	}

	[Fact]
	public void PartListsPickPartsAndShowTheirStats ()
	{
		Player player = Play.Start (Play.Prefs ("Armor1=1\nLeg1=9\nArmor2=3\nLeg2=11\n"), "RobotButton1 OnClick", "ArmorList/4 OnClick");
		string armorList = Play.Show (player, "ArmorList");
		Assert.Contains ("Slot(Clone) " + picked + "\n    Text \"해머쇼크\"", armorList);
		Assert.Contains ("Slot(Clone) " + fittedElsewhere + "\n    Text \"데빌클로\"", armorList);
		Assert.Contains ("ArmorPartModel\n      해머쇼크", Play.Show (player, "Armor"));
		Assert.Contains ("\"와트 : 300 / 무게 : 100 / 공격 : 100 / 사거리 : 0.5\"", Play.Show (player, "ArmorInfo"));
		Assert.Contains ("\"와트 : 335 / 속도 : 90 / 체력 : 300 / 공격 : 100 / 방어 : 3\"", Play.Show (player, "RobotInfo"));
		// A part fitted to another robot can't be picked.
		Play.Do (player, "ArmorList/2 OnClick");
		Assert.Contains ("해머쇼크", Play.Show (player, "ArmorModel"));

		Play.Do (player, "LegTab OnClick", "LegList/3 OnClick");
		Assert.Contains ("WeaponTab RGBA(1.000, 1.000, 1.000, 1.000)", Play.Show (player, "PartsPanel"));
		Assert.Contains ("LegPartModel\n      탱커", Play.Show (player, "Leg"));
		Assert.Equal ("no active object ArmorList\n", Play.Show (player, "ArmorList"));
	}

	[Fact]
	public void AssembleSavesOnlyAWholeRobotWithinItsWeightAndBreakClearsIt ()
	{
		string prefs = Play.Prefs ("");
		Player player = Play.Start (prefs, "RobotButton2 OnClick", "ArmorList/4 OnClick", "AssembleButton OnClick");
		// Armor alone is not a whole robot, so nothing is written to the prefs file.
		Assert.Equal ("", File.ReadAllText (prefs));
		Play.Do (player, "LegTab OnClick", "LegList/0 OnClick", "AssembleButton OnClick");
		// Leg 0 gives a whole robot that is still not saved, and the file stays empty.
		Assert.Equal ("", File.ReadAllText (prefs));
		Play.Do (player, "LegList/2 OnClick", "AssembleButton OnClick");
		// A new player started from the same prefs file proves the robot was written to disk.
		Assert.Contains ("RobotSlot2\n    ArmorHolder\n      해머쇼크\n    LegHolder\n      탱커\n", Play.Show (Play.Start (prefs), "RobotList"));

		Play.Do (player, "BreakButton OnClick");
		Assert.Contains ("RobotSlot2\n    ArmorHolder\n    LegHolder\n", Play.Show (player, "RobotList"));
		Assert.Contains ("RobotSlot2\n    ArmorHolder\n    LegHolder\n", Play.Show (Play.Start (prefs), "RobotList"));
	}

	[Fact]
	public void MainPanelSnapsToAPageAndTheLayoutFollowsTheScreen ()
	{
		// Screen.width is a static shared by every test, so the finally block restores the default
		// of 360.
		Screen.width = 720;
		try {
			Player player = Play.Start (Play.Prefs (""), "drag MainList 500", "MainPanel TouchUp");
			// Sixty frames are one second at 1/60 s per frame, enough for the panel to settle on a
			// page.
			for (int i = 0; i < 60; i++) {
				player.engine.Frame ();
			}
			Assert.StartsWith ("MainList from 0 to 720\n", Play.Show (player, "MainList"));
			Assert.StartsWith ("ArmorList from 0 to -105.33333\n", Play.Show (player, "ArmorList"));
			// The expected size 28 is twice the Text default of 14, as 720 is twice 360.
			Assert.Contains ("\"\" size 28", Play.Show (player, "RobotInfo"));
		} finally {
			Screen.width = 360;
		}
	}
}
