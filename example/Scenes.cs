// The Unity player's part: builds in code the objects of each scene, wired as the inspector would.
// Models and effects are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using SocketIO;

public static class Scenes
{
	/// <summary>
	/// Shared by several of the color arrays below.
	/// </summary>
	static Color white = new Color (1, 1, 1, 1);

	/// <summary>
	/// The builders capture the server URL; LoadScene runs one on each load, so every load makes
	/// fresh objects.
	/// </summary>
	public static void Register (Engine engine, string server)
	{
		engine.scenes ["main"] = () => Main (server);
		engine.scenes ["game"] = () => Game (server);
	}

	/// <summary>
	/// The types become components at construction; a child's local position is zeroed so it sits
	/// at its parent, while roots keep the default.
	/// </summary>
	static GameObject Make (string name, GameObject parent, params Type[] types)
	{
		GameObject go = new GameObject (name, types);
		if (parent != null) {
			go.transform.SetParent (parent.transform);
			go.transform.localPosition = new Vector3 (0, 0, 0);
		}
		return go;
	}

	/// <summary>
	/// Names count from 1: "RobotInfoText1", "RobotInfoText2".
	/// </summary>
	static Text[] Texts (string name, GameObject parent, int count)
	{
		Text[] texts = new Text[count];
		for (int i = 0; i < count; i++) {
			texts [i] = Make (name + (i + 1), parent, typeof (Text)).GetComponent<Text> ();
		}
		return texts;
	}

	// The part prefabs, named after their parts; the weapons carry their scripts.
	static GameObject[] PartModels ()
	{
		GameObject particle = Engine.Asset (new GameObject ("Particle"));
		// A blank effect: it shows nothing, so its copies stay inactive.
		particle.SetActive (false);
		// Models are made in this order, so the index of a name is its model's index.
		string[] names = { "머신건", "데빌클로", "해머쇼크", "팔랑스", "키위", "탱커", "카소와리", "엠블러" };
		GameObject[] models = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			models [i] = Engine.Asset (new GameObject (names [i]));
		}
		// Only models 0 to 2 get weapon scripts, each with the shared particle and its own
		// AudioSource.
		MuchineGun gun = models [0].AddComponent<MuchineGun> ();
		gun.particle = particle;
		gun.AS = models [0].AddComponent<AudioSource> ();
		DevilCro claw = models [1].AddComponent<DevilCro> ();
		claw.particle = particle;
		claw.AS = models [1].AddComponent<AudioSource> ();
		HamorShock hammer = models [2].AddComponent<HamorShock> ();
		hammer.particle = particle;
		hammer.AS = models [2].AddComponent<AudioSource> ();
		return models;
	}

	static void Main (string server)
	{
		// Both data objects are scene roots, and MyRobotData reads from this ItemDataBase.
		ItemDataBase itemDataBase = Make ("ItemDataBase", null).AddComponent<ItemDataBase> ();
		itemDataBase.ItemModel = PartModels ();
		MyRobotData myRobotData = Make ("MyRobotData", null).AddComponent<MyRobotData> ();
		myRobotData.robotDB = itemDataBase;

		GameObject canvas = Make ("Canvas", null, typeof (RectTransform));
		// MainList is the scrolled content; the panel control and ScrollListScale share its
		// RectTransform.
		GameObject mainPanel = Make ("MainPanel", canvas, typeof (RectTransform), typeof (ScrollRect), typeof (MainPanelControl));
		GameObject mainList = Make ("MainList", mainPanel, typeof (RectTransform), typeof (ScrollListScale));
		MainPanelControl mainPanelControl = mainPanel.GetComponent<MainPanelControl> ();
		mainPanelControl.SR = mainPanel.GetComponent<ScrollRect> ();
		mainPanelControl.listRT = mainList.GetComponent<RectTransform> ();
		mainList.GetComponent<ScrollListScale> ().RT = mainPanelControl.listRT;

		// Page 0: the saved robots, each slot with an armor holder and a leg holder.
		RobotList robotList = Make ("RobotList", mainList, typeof (RectTransform)).AddComponent<RobotList> ();
		robotList.myrobots = myRobotData;
		robotList.RobotSlot = new GameObject[8];
		// Slots are RobotSlot1 to RobotSlot8, with ArmorHolder as child 0 and LegHolder as child
		// 1.
		for (int i = 0; i < 8; i++) {
			robotList.RobotSlot [i] = Make ("RobotSlot" + (i + 1), robotList.gameObject);
			Make ("ArmorHolder", robotList.RobotSlot [i]);
			Make ("LegHolder", robotList.RobotSlot [i]);
		}

		// Page 1: the garage. Slot walks up to the PartsPanel, whose child 2 is the preview.
		GameObject partsPanelObject = Make ("PartsPanel", mainList, typeof (RectTransform));
		// Pages lie one screen width apart: with the default width of 360, the garage is at x 360
		// and the lobby at 720. Main sets Screen.width before this runs.
		partsPanelObject.transform.localPosition = new Vector3 (Screen.width, 0, 0);
		PartsPanel partsPanel = partsPanelObject.AddComponent<PartsPanel> ();
		GameObject armor = Make ("Armor", partsPanelObject, typeof (RectTransform), typeof (ArmorInventroy));
		GameObject leg = Make ("Leg", partsPanelObject, typeof (RectTransform));
		// The armor side starts shown and the leg side hidden; the tabs below hold both panels.
		leg.SetActive (false);
		GameObject preview = Make ("RobotPreview", partsPanelObject, typeof (RectTransform), typeof (Image), typeof (GetRenderer));
		RobotPreview robotPreview = preview.AddComponent<RobotPreview> ();
		robotPreview.robotList = robotList;
		robotPreview.myRobot = myRobotData;
		GameObject model = Make ("Model", preview, typeof (RobotRotation), typeof (RobotScale));
		robotPreview.armorModel = Make ("ArmorModel", model).transform;
		robotPreview.legModel = Make ("LegModel", model).transform;
		robotPreview.weightRT = Make ("WeightBar", preview, typeof (RectTransform)).GetComponent<RectTransform> ();
		robotPreview.background = preview.GetComponent<Image> ();
		robotPreview.backgroundColor = new Color[] { white, new Color (1, 0.3f, 0.3f, 1) };

		// The Slot template is an asset, so its scripts never run; both sides get this one
		// template with its Text child and colors.
		GameObject slotPrefab = Engine.Asset (new GameObject ("Slot", typeof (RectTransform), typeof (Image), typeof (AudioSource)));
		Make ("Text", slotPrefab, typeof (Text));
		Slot slot = slotPrefab.AddComponent<Slot> ();
		slot.AS = slotPrefab.GetComponent<AudioSource> ();
		slot.color = new Color[] { white, new Color (1, 0.8f, 0.2f, 1), new Color (0.5f, 0.5f, 0.5f, 1) };
		PartsPanelSide (armor, "Armor", true, slot, robotList, partsPanel, myRobotData, robotPreview);
		PartsPanelSide (leg, "Leg", false, slot, robotList, partsPanel, myRobotData, robotPreview);

		GameObject buttons = Make ("RobotButtons", partsPanelObject);
		// Buttons RobotButton1 to RobotButton8 carry num 1 to 8.
		for (int i = 0; i < 8; i++) {
			RobotButton robotButton = Make ("RobotButton" + (i + 1), buttons, typeof (Image), typeof (AudioSource)).AddComponent<RobotButton> ();
			robotButton.color = new Color[] { white, new Color (0.3f, 0.6f, 1, 1) };
			robotButton.partsPanel = partsPanel;
			robotButton.num = i + 1;
			robotButton.robotList = robotList;
			robotButton.robotPreView = robotPreview;
			robotButton.AS = robotButton.GetComponent<AudioSource> ();
		}

		RobotInfo robotInfo = Make ("RobotInfo", partsPanelObject).AddComponent<RobotInfo> ();
		robotInfo.robotPreview = robotPreview;
		robotInfo.myrobot = myRobotData;
		robotInfo.infoText = Texts ("RobotInfoText", robotInfo.gameObject, 2);
		foreach (Text text in robotInfo.infoText) {
			// Both info texts get a workWidth of 360.
			text.gameObject.AddComponent<ReSizeFontSize> ().workWidth = 360;
		}

		foreach (bool isArmor in new[] { true, false }) {
			// WeaponTab gets isArmor true and LegTab false; each holds the panels in the order
			// armor, leg.
			ShowPartsButton tab = Make (isArmor ? "WeaponTab" : "LegTab", partsPanelObject, typeof (Image)).AddComponent<ShowPartsButton> ();
			tab.panels = new GameObject[] { armor, leg };
			tab.img = tab.GetComponent<Image> ();
			tab.isArmorPartsButton = isArmor;
		}
		AssambleButton assemble = Make ("AssembleButton", partsPanelObject).AddComponent<AssambleButton> ();
		assemble.robotPreview = robotPreview;
		assemble.robotList = robotList;
		assemble.partsPanel = partsPanel;
		BreakButton breakButton = Make ("BreakButton", partsPanelObject).AddComponent<BreakButton> ();
		breakButton.partsPanel = partsPanel;
		breakButton.robotList = robotList;

		// Page 2: the lobby. The chat and the battle button each have their own socket.
		GameObject lobby = Make ("Lobby", mainList, typeof (RectTransform));
		lobby.transform.localPosition = new Vector3 (2 * Screen.width, 0, 0);
		// SocketIOComponent is added through Make's types before ConnectButton, so Socket finds it
		// already on the object.
		ConnectButton chat = Make ("ConnectButton", lobby, typeof (SocketIOComponent)).AddComponent<ConnectButton> ();
		chat.socket = Socket (chat.gameObject, server);
		chat.panel = Make ("ConnectPanel", lobby);
		chat.userName = Make ("NameInput", chat.panel, typeof (InputField)).GetComponent<InputField> ();
		Make ("Connect", chat.panel, typeof (Button));
		// The chat panel starts inactive, next to the name panel.
		chat.ChatPanel = Make ("ChatPanel", lobby);
		chat.ChatPanel.SetActive (false);
		chat.chatMsg = Make ("MessageInput", chat.ChatPanel, typeof (InputField)).GetComponent<InputField> ();
		Make ("Send", chat.ChatPanel, typeof (Button));
		chat.chattedText = Make ("ChatText", chat.ChatPanel, typeof (Text)).GetComponent<Text> ();

		BattleButton battle = Make ("BattleButton", lobby, typeof (SocketIOComponent)).AddComponent<BattleButton> ();
		battle.socket = Socket (battle.gameObject, server);
		// The wait panel sits under the canvas, outside the lobby page, and starts inactive.
		battle.waitPanel = Make ("WaitPanel", canvas);
		battle.waitPanel.SetActive (false);
		MatchManager matchManager = Make ("MatchManager", null).AddComponent<MatchManager> ();
		// MatchManager gets the battle button's socket, so both use one connection.
		matchManager.socket = battle.socket;
		matchManager.waitCancelButton = Make ("CancelButton", battle.waitPanel, typeof (Button)).GetComponent<Button> ();
		matchManager.fader = Make ("Fader", canvas, typeof (Image)).GetComponent<Image> ();
		// The fader starts as fully transparent black and inactive.
		matchManager.fader.color = new Color (0, 0, 0, 0);
		matchManager.fader.gameObject.SetActive (false);
	}

	static void Game (string server)
	{
		// Field is a root with CreateTile, and its Tile template is an asset.
		Make ("Field", null).AddComponent<CreateTile> ().tile = Engine.Asset (new GameObject ("Tile"));
		NetworkManager networkManager = Make ("NetworkManager", null, typeof (SocketIOComponent)).AddComponent<NetworkManager> ();
		networkManager.socket = Socket (networkManager.gameObject, server);
		// With NetworkManager's charge of 50 a second, watt goes from 0 to this cap in 20 seconds.
		networkManager.maxWatt = 1000;
		// Our base at the bottom of the field, the enemy's at the top.
		foreach (string name in new[] { "MyBase", "EnemyBase" }) {
			Base playerBase = Make (name, null).AddComponent<Base> ();
			// MyBase is placed at y -10 and EnemyBase at y 10.
			playerBase.transform.position = new Vector3 (0, name == "MyBase" ? -10 : 10, 0);
			// HealthBar has no RectTransform, so show prints its scale.
			playerBase.bar = Make ("HealthBar", playerBase.gameObject).transform;
			playerBase.networkManager = networkManager;
		}
		// Looked up by name once both bases exist.
		networkManager.myBase = GameObject.Find ("MyBase").transform;
		networkManager.enemyBase = GameObject.Find ("EnemyBase").transform;

		GameObject canvas = Make ("Canvas", null, typeof (RectTransform));
		ChargeWatt chargeWatt = Make ("ChargeWatt", canvas).AddComponent<ChargeWatt> ();
		chargeWatt.bar = Make ("WattBar", chargeWatt.gameObject, typeof (RectTransform)).GetComponent<RectTransform> ();
		chargeWatt.wattText = Make ("WattText", chargeWatt.gameObject, typeof (Text)).GetComponent<Text> ();
		chargeWatt.networkManager = networkManager;

		// A line of the roster for each robot: its deploy button, name and watt.
		BattleRobotList battleRobotList = Make ("BattleRobotList", canvas).AddComponent<BattleRobotList> ();
		battleRobotList.networkManager = networkManager;
		battleRobotList.robotText = new Text[8];
		battleRobotList.WattText = new Text[8];
		for (int i = 0; i < 8; i++) {
			// Each button's num is 1 to 8, which NetworkManager.Deploy turns into MyRobot index
			// num - 1. The button's name and watt texts fill slot i of the list's arrays.
			DeployButton deploy = Make ("DeployButton" + (i + 1), battleRobotList.gameObject, typeof (Button)).AddComponent<DeployButton> ();
			deploy.num = i + 1;
			deploy.networkManager = networkManager;
			battleRobotList.robotText [i] = Make ("RobotName" + (i + 1), deploy.gameObject, typeof (Text)).GetComponent<Text> ();
			battleRobotList.WattText [i] = Make ("RobotWatt" + (i + 1), deploy.gameObject, typeof (Text)).GetComponent<Text> ();
		}
		networkManager.battleRobotList = battleRobotList;

		networkManager.endPanel = Make ("EndPanel", canvas);
		Make ("GotoMenuButton", networkManager.endPanel).AddComponent<GotoMenuButton> ();
		// Hidden at the start; NetworkManager's Update shows it once isEnd is set.
		networkManager.endPanel.SetActive (false);
	}

	/// <summary>
	/// The object must already have a SocketIOComponent. The URL is set here, and Awake connects
	/// with it only after the builder returns, because Wake skips Awake while building.
	/// </summary>
	static SocketIOComponent Socket (GameObject go, string server)
	{
		SocketIOComponent socket = go.GetComponent<SocketIOComponent> ();
		socket.url = server;
		return socket;
	}

	// A parts panel: child 0 scrolls the list of slots, child 1's child 0 holds the picked part's
	// model, child 2 shows its stats.
	static void PartsPanelSide (GameObject panel, string name, bool isWeapon, Slot slot, RobotList robotList, PartsPanel partsPanel, MyRobotData myRobotData, RobotPreview robotPreview)
	{
		// Child 0 of the side is the scroll, and its list holds the layout group, the scale and
		// the PartsListPanel.
		GameObject scroll = Make (name + "Scroll", panel, typeof (RectTransform), typeof (ScrollRect));
		GameObject list = Make (name + "List", scroll, typeof (RectTransform), typeof (HorizontalLayoutGroup), typeof (PartsScrollScale));
		PartsListPanel partsList = list.AddComponent<PartsListPanel> ();
		partsList.Slot = slot;
		partsList.myRobots = myRobotData;
		partsList.isWeaponList = isWeapon;
		PartsScrollScale scale = list.GetComponent<PartsScrollScale> ();
		scale.HLG = list.GetComponent<HorizontalLayoutGroup> ();
		scale.RT = list.GetComponent<RectTransform> ();
		// View becomes child 1 of the side, with PartModel as its child 0.
		Make (name + "PartModel", Make (name + "View", panel));

		PartsInfo partsInfo = Make (name + "Info", panel).AddComponent<PartsInfo> ();
		// isLeg is 0 for the weapon side and 1 for the leg side.
		partsInfo.isLeg = isWeapon ? 0 : 1;
		partsInfo.robotPreview = robotPreview;
		partsInfo.myrobot = myRobotData;
		partsInfo.infoText = Texts (name + "InfoText", partsInfo.gameObject, 2);
		// The side's panel script depends on isWeapon, and either one gets the same four
		// references.
		if (isWeapon) {
			ArmorPanel armorPanel = panel.AddComponent<ArmorPanel> ();
			armorPanel.robotList = robotList;
			armorPanel.partsPanel = partsPanel;
			armorPanel.myrobot = myRobotData;
			armorPanel.robotPreview = robotPreview;
		} else {
			Legpanel legPanel = panel.AddComponent<Legpanel> ();
			legPanel.robotList = robotList;
			legPanel.partsPanel = partsPanel;
			legPanel.myrobot = myRobotData;
			legPanel.robotPreview = robotPreview;
		}
	}
}
