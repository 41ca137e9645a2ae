/*
 * Tests the lobby with players driven in-process against the node server. Two named players see
 * each other's chat. Two Battle clicks lead to a match and then the game scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
	public LobbyTests ()
	{
		Play.QuitAll ();
	}

	[Fact]
	public void ChatReachesEveryConnectedPlayer ()
	{
		Player kim = Play.Start (Play.Prefs (""), "NameInput = kim", "ConnectButton Connect");
		Player lee = Play.Start (Play.Prefs (""), "NameInput = lee", "ConnectButton Connect");
		Play.Until (() => Play.Show (kim, "Lobby").Contains ("ChatPanel") && Play.Show (lee, "Lobby").Contains ("ChatPanel"), kim, lee);
		Assert.DoesNotContain ("ConnectPanel", Play.Show (kim, "Lobby"));

		// The second Chat click comes after the input has been cleared, and the final text holds
		// hello only once.
		Play.Do (kim, "MessageInput = hello", "ConnectButton Chat", "ConnectButton Chat");
		Assert.Equal ("", Play.Find<InputField> (kim, "MessageInput").text);
		Text kimChat = Play.Find<Text> (kim, "ChatText");
		Text leeChat = Play.Find<Text> (lee, "ChatText");
		Play.Until (() => kimChat.text.Contains ("kim : hello"), kim, lee);
		Play.Do (lee, "MessageInput = hi", "ConnectButton Chat");
		Play.Until (() => kimChat.text.Contains ("lee : hi") && leeChat.text.Contains ("lee : hi"), kim, lee);
		// Each chat line is added with a leading newline.
		Assert.Equal ("\nkim : hello\nlee : hi", kimChat.text);
		Assert.Equal ("\nkim : hello\nlee : hi", leeChat.text);
	}

	[Fact]
	public void TwoPlayersAreMatchedAndTheGameLoads ()
	{
		Player first = Play.Start (Play.Prefs (""), "BattleButton OnClick");
		Play.Until (() => Play.Show (first, "WaitPanel").Contains ("CancelButton"), first);
		Player second = Play.Start (Play.Prefs (""), "BattleButton OnClick");
		Button firstCancel = Play.Find<MatchManager> (first, "MatchManager").waitCancelButton;
		Button secondCancel = Play.Find<MatchManager> (second, "MatchManager").waitCancelButton;
		Image fader = Play.Find<MatchManager> (first, "MatchManager").fader;
		// Matching disables both players' cancel buttons before the lobby goes inactive.
		Play.Until (() => !firstCancel.enabled && !secondCancel.enabled, first, second);
		Play.Until (() => Play.Show (first, "Lobby").StartsWith ("no active") && Play.Show (second, "Lobby").StartsWith ("no active"), first, second);
		// The fader is almost opaque when the scene changes.
		Assert.True (fader.color.a > 0.95f);
		Assert.NotNull (Play.Find<ItemDataBase> (first, "ItemDataBase"));
		Assert.Equal (16, Play.Find<MyRobotData> (second, "MyRobotData").myRobot.Count);
	}
}
