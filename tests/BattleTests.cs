/*
 * Tests the battle scene by matching two in-process players through the node server and then
 * driving their deploy buttons. The tests then check watt, robots, bases and the end panel through
 * Play.Show and the players' NetworkManager. The final test loads scene "game" for a single player
 * and feeds NetworkManager hand-made socket events, so no match is needed there.
 */
using System.Collections.Generic;
using SocketIO;
using UnityEngine;
using Xunit;

public class BattleTests
{
	public BattleTests ()
	{
		// Each test's players get fresh sockets, so no player from another test is left in the
		// server's queue to be matched.
		Play.QuitAll ();
	}

	// Two players matched in the lobby, in scene "game" with their teams.
	static Player[] Match (string prefs0, string prefs1)
	{
		Player first = Play.Start (Play.Prefs (prefs0), "BattleButton OnClick");
		// The first player must show the cancel button of the wait panel before the second player
		// clicks Battle.
		Play.Until (() => Play.Show (first, "WaitPanel").Contains ("CancelButton"), first);
		Player second = Play.Start (Play.Prefs (prefs1), "BattleButton OnClick");
		Play.Until (() => Play.Show (first, "NetworkManager") != "no active object NetworkManager\n" && Play.Show (second, "NetworkManager") != "no active object NetworkManager\n", first, second);
		NetworkManager firstManager = Play.Find<NetworkManager> (first, "NetworkManager");
		NetworkManager secondManager = Play.Find<NetworkManager> (second, "NetworkManager");
		// Each player's team arrives separately, so the match is done only once the two teams sum
		// to 1.
		Play.Until (() => firstManager.team + secondManager.team == 1, first, second);
		return new[] { first, second };
	}

	static NetworkManager Manager (Player player)
	{
		return Play.Find<NetworkManager> (player, "NetworkManager");
	}

	[Fact]
	public void TheFieldIsLaidOutAndTheRosterShowsTheSavedRobots ()
	{
		Player[] players = Match ("Armor1=5\nLeg1=11\n", "");
		Assert.Contains ("Tile(Clone) x2665 from (-6.40, -10.24, 0.00) to (6.40, 10.24, 0.00)", Play.Show (players [0], "Field"));
		string roster = Play.Show (players [0], "BattleRobotList");
		Assert.Contains ("RobotName1 \"해머쇼크 탱커\" size 14\n    RobotWatt1 \"600\"", roster);
		Assert.Contains ("RobotName2 \"없음\" size 14\n    RobotWatt2 \"\"", roster);
	}

	[Fact]
	public void WattChargesAndADeploySpendsIt ()
	{
		Player[] players = Match ("Armor1=5\nLeg1=11\nArmor2=1\nLeg2=9\n", "");
		NetworkManager manager = Manager (players [0]);
		// Slot 3 holds no robot, and slot 1 costs more watt than has charged so far, so neither
		// click deploys.
		Play.Do (players [0], "DeployButton3 OnClick", "DeployButton1 OnClick");
		Assert.Empty (manager.MyRobotInField);
		Play.Until (() => manager.nowWatt >= 100, players);
		// A fill of 0.10 at 100 watt puts the bar's full width at 1000 watt.
		Assert.Contains ("WattBar fill (0.10, 1.00)\n  WattText \"100\"", Play.Show (players [0], "ChargeWatt"));
		float watt = manager.nowWatt;
		Play.Do (players [0], "DeployButton2 OnClick");
		// Play.Do runs one frame after the click, so the expected value is the watt before the
		// click, minus slot 2's cost of 55, plus one frame's charge of 50/60.
		Assert.Equal (watt - 55 + 50 / 60f, manager.nowWatt, 3);
		Assert.Contains ("머신건 키위 at (0.00, -9.98, 0.00)\n  머신건\n  키위", Play.Show (players [0], ""));
		NetworkManager other = Manager (players [1]);
		Play.Until (() => other.EnemyRobotInField.Count == 1, players);
		// The robot's owner spawns it low on the screen, and the other player sees it at y = 10
		// with its Robot component disabled.
		Assert.Equal (new Vector3 (0, 10, 0), other.EnemyRobotInField [0].transform.position);
		Assert.False (other.EnemyRobotInField [0].GetComponent<Robot> ().enabled);
	}

	[Fact]
	public void RobotsWalkToTheirTargetAndFightUntilOneLeavesBothScreens ()
	{
		Player[] players = Match ("Armor1=3\nLeg1=13\n", "Armor1=1\nLeg1=9\n");
		// Both players get 1000 watt, so each deploy succeeds at once without waiting for watt to
		// charge.
		Manager (players [0]).nowWatt = Manager (players [1]).nowWatt = 1000;
		Play.Do (players [1], "DeployButton1 OnClick");
		Play.Until (() => Manager (players [0]).EnemyRobotInField.Count == 1, players);
		Play.Do (players [0], "DeployButton1 OnClick");
		Robot claw = Manager (players [0]).MyRobotInField [0].GetComponent<Robot> ();
		GameObject gun = Manager (players [1]).MyRobotInField [0];
		// The claw walks to the enemy base, where the gun stands on its screen, and beats it.
		Play.Until (() => gun == null && Manager (players [0]).EnemyRobotInField.Count == 0, players);
		Assert.Equal (8.6f, claw.transform.position.y, 2);
		Assert.Single (Manager (players [0]).MyRobotInField);
		Assert.DoesNotContain ("머신건 키위 at", Play.Show (players [0], "") + Play.Show (players [1], ""));
	}

	[Fact]
	public void ABaseBelowZeroEndsTheMatchOnBothScreens ()
	{
		Player[] players = Match ("Armor1=1\nLeg1=9\nArmor2=3\nLeg2=11\n", "");
		Manager (players [0]).nowWatt = 1000;
		foreach (Base attacked in new[] { Play.Find<Base> (players [0], "EnemyBase"), Play.Find<Base> (players [1], "MyBase") }) {
			// Both copies of the same base get 20 health, so one robot can push it below zero on
			// both screens quickly.
			attacked.Health = attacked.nowHealth = 20;
		}
		Play.Do (players [0], "DeployButton1 OnClick");
		// The bar shrinks on both screens.
		Play.Until (() => !Play.Show (players [1], "MyBase").Contains ("scale (1.00") && !Play.Show (players [0], "EnemyBase").Contains ("scale (1.00"), players);
		Play.Until (() => Play.Show (players [0], "EndPanel").Contains ("GotoMenuButton") && Play.Show (players [1], "EndPanel").Contains ("GotoMenuButton"), players);

		Play.Do (players [0], "GotoMenuButton OnClick");
		// Scene loads take effect at the end of a frame, and one more frame is run before the
		// menu's RobotList is read.
		players [0].engine.Frame ();
		Assert.Contains ("RobotSlot2\n    ArmorHolder\n      데빌클로\n    LegHolder\n      탱커\n", Play.Show (players [0], "RobotList"));
	}

	[Fact]
	public void AttacksFollowTheDamageRuleAndTheBaseIndex ()
	{
		Player player = Play.Start (Play.Prefs ("Armor1=3\nLeg1=11\n"));
		player.engine.LoadScene ("game");
		player.engine.Frame ();
		NetworkManager manager = Manager (player);
		manager.nowWatt = 1000;
		Play.Do (player, "DeployButton1 OnClick");
		// The event builds an enemy robot with armor 3 and leg 11, so both sides start with 400
		// health.
		manager.CreateRobot (Event ("armor", "3", "leg", "11"));
		Robot mine = manager.MyRobotInField [0].GetComponent<Robot> ();
		Robot enemy = manager.EnemyRobotInField [0].GetComponent<Robot> ();

		// Team 1 is the other player's: its attacks hit our robots and base.
		manager.AttackRobot (Event ("team", "1", "num", "0", "damage", "100", "IgnoreDefense", "50"));
		// With IgnoreDefense 50 the test expects 70 of 100 damage to land, so 400 - 70 = 330.
		Assert.Equal (400 - 100 * (100 - 30) / 100, mine.Health);
		manager.AttackRobot (Event ("team", "0", "num", "0", "damage", "100", "IgnoreDefense", "100"));
		Assert.Equal (400 - 100, enemy.Health);
		// Num -1 targets the base rather than a robot: team 1 hits only MyBase, and EnemyBase
		// keeps 20000.
		manager.AttackRobot (Event ("team", "1", "num", "-1", "damage", "100", "IgnoreDefense", "0"));
		Assert.Equal (19900, Play.Find<Base> (player, "MyBase").nowHealth);
		Assert.Equal (20000, Play.Find<Base> (player, "EnemyBase").nowHealth);
	}

	/// <summary>
	/// Pairs alternate key and value. An odd count throws at pairs [i + 1].
	/// </summary>
	static SocketIOEvent Event (params string[] pairs)
	{
		Dictionary<string, string> data = new Dictionary<string, string> ();
		for (int i = 0; i < pairs.Length; i += 2) {
			data [pairs [i]] = pairs [i + 1];
		}
		return new SocketIOEvent ("attackRobot", new JSONObject (data));
	}
}
