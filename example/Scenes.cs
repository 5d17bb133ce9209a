// Each scene's objects, built in code as the scene files would hold them, with every field that the
// scripts reach assigned. Art is a blank Sprite named for what it shows.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes {
	public const string AdUnitId = "ca-app-pub-0000000000000000/0000000000";

	/// <summary>
	/// Called from Host's sceneLoaded handler after the scene manager has emptied the object list,
	/// so each case builds its whole scene from nothing. Host.manager is cleared first, so a name
	/// that matches no case builds nothing and leaves it null.
	/// </summary>
	public static void Build(string scene) {
		Host.manager = null;
		switch (scene) {
		case "splash": Splash(); break;
		case "tutorial": Tutorial(); break;
		case "menu": Menu(); break;
		case "battle": Battle(); break;
		}
	}

	static void Splash() {
		splahmanager splash = Add<splahmanager>("splash", null);
		splash.n = Loader("menu");
		splash.t = Loader("tutorial");
		Host.manager = splash.gameObject;
	}

	static void Tutorial() {
		GameObject canvas = Add<Canvas>("tutorial", null).gameObject;
		uimanagertutorial tutorial = Add<uimanagertutorial>("uimanagertutorial", null);
		tutorial.page = Picture("page", canvas).gameObject;
		tutorial.t = Add<Text>("tutorial text", tutorial.page);
		tutorial.textToWrite = "WELCOME ABOARD, CAPTAIN";
		// The buttons are built inactive and in this order, so index 2 is the steering stick and
		// index 3 is the camera stick; the lines below rely on those indexes.
		tutorial.buttons = new[] { "fire left", "fire right", "steering", "camera", "next", "sail" }.Select(b => Picture(b, canvas, false).gameObject).ToArray();
		// Added disabled: the engine runs Start and Update only for enabled behaviours, so these
		// sticks stay idle until something sets enabled.
		tutorial.buttons[2].AddComponent<stickcontroller>().enabled = false;
		tutorial.buttons[3].AddComponent<stickcontroller>().enabled = false;
		// Both are children of the camera button, so they stay hidden while that button is
		// inactive; the hint is also inactive itself.
		Picture("camera stick", tutorial.buttons[3]);
		Picture("camera hint", tutorial.buttons[3], false);
		tutorial.lookingcamera = Add<Camera>("looking camera", null).gameObject;
		tutorial.hand = Picture("hand on the map", canvas, false).gameObject;
		tutorial.hand1 = Picture("hand on the camera stick", canvas, false).gameObject;
		tutorial.hand2 = Picture("hand on the steering", canvas, false).gameObject;
		tutorial.hand3 = Picture("hand on the fire buttons", canvas, false).gameObject;
		tutorial.tutorialbox = Picture("look around box", canvas, false).gameObject;
		tutorial.tutorialbox2 = Picture("reach the enemy box", canvas, false).gameObject;
		tutorial.tutorialbox3 = Picture("fire box", canvas, false).gameObject;
		tutorial.player = Add<ShipController>("player ship", null).gameObject;
		tutorial.enemy = Add<ShipControllerenemy>("enemy ship", null).gameObject;
		tutorial.enemy.transform.position = new Vector3(60f, 0f, 60f);
		tutorial.loading = Loader("menu");
		Host.manager = tutorial.gameObject;
	}

	static void Menu() {
		uimanagerMainmenu menu = Add<uimanagerMainmenu>("uimanagerMainmenu", null);
		// Music, then the button and slide sound, then the ship-in-its-slot sound.
		Sounds(menu.gameObject);
		// The order fixes the indexes used below: 0 is the main menu, 1 mission select, 2, 6 and 7
		// the three missions' level pages, 3 the workshop, 4 settings and 5 the store.
		menu.TotalCanvases = new[] { "main menu", "mission select", "mission one", "workshop", "settings", "store", "mission two", "mission three" }
			.Select(c => Add<Canvas>(c, null)).ToArray();
		GameObject main = menu.TotalCanvases[0].gameObject, workshop = menu.TotalCanvases[3].gameObject, store = menu.TotalCanvases[5].gameObject;
		menu.loadingcomponent = Loader("battle");
		menu.loadingcomponent1 = Loader("tutorial");
		// Host keeps the same two sliders, so a typed "music 0.4" sets index 0 (and "sound" sets
		// index 1) before the matching on/off message is sent.
		menu.MusicSoundSliders = Host.sliders = new[] { Add<Slider>("music", menu.TotalCanvases[4].gameObject), Add<Slider>("sound", menu.TotalCanvases[4].gameObject) };
		menu.CoinsText = new[] { main, workshop, store }.Select(c => Add<Text>("coins", c)).ToArray();
		menu.MissionButtons = Enumerable.Range(1, 3).Select(m => {
			Button mission = Add<Button>("mission " + m, menu.TotalCanvases[1].gameObject);
			// The lock is each mission button's first and only child, which is how GetChild(0)
			// reaches it; the lock starts hidden.
			Picture("mission " + m + " lock", mission.gameObject, false);
			return mission;
		}).ToArray();
		int[] levelCanvases = { 2, 6, 7 };
		menu.MissionLevelButtons = Enumerable.Range(0, 15).Select(i => {
			// i / 5 picks the page. Levels 1 to 5 (i 0 to 4) go on canvas 2, levels 6 to 10 on
			// canvas 6, and levels 11 to 15 on canvas 7. For example, i = 7 (level 8) gives 7 / 5
			// = 1, which is canvas 6.
			Button level = Add<Button>("level " + (i + 1), menu.TotalCanvases[levelCanvases[i / 5]].gameObject);
			// The children go in the order face, stars, lock, so child 0 of a level button is the
			// face, child 1 the stars and child 2 the lock.
			NewObject("face", level.gameObject);
			NewObject("stars", level.gameObject);
			Picture("level " + (i + 1) + " lock", level.gameObject, false);
			return level;
		}).ToArray();
		menu.maincamera = Add<Camera>("main camera", null);
		menu.ships = Enumerable.Range(1, 4).Select(s => NewObject("ship " + s, null)).ToArray();
		menu.ships[0].transform.position = new Vector3(0.26f, 1f, -26f);
		foreach (GameObject ship in menu.ships.Skip(1)) {
			ship.transform.position = new Vector3(30.1f, 1f, -26f);
		}
		menu.shippricetext = Add<Text>("ship price", store);
		menu.canonupgradetext = Add<Text>("cannon upgrade", workshop);
		menu.buycannontext = Add<Text>("cannon price", workshop);
		menu.buycannonsprites = new[] { new Sprite("current level"), new Sprite("level") };
		menu.buycannonlevels = Enumerable.Range(1, 3).Select(l => Add<Image>("cannon level " + l, workshop)).ToArray();
		menu.Buybutton = Picture("buy", store).gameObject;
		menu.selectbutton = Picture("select", store, false).gameObject;
		// The wait popup on the main menu carries its own text child. The two out-of-cash popups
		// below share one name but are separate objects, one on the store and one on the workshop.
		menu.outoftime = Popup("wait for more coins", main);
		menu.outoftimetext = Add<Text>("wait text", menu.outoftime);
		menu.outofcash1 = Popup("out of cash", store);
		menu.outofcash2 = Popup("out of cash", workshop);
		Host.manager = menu.gameObject;
	}

	static void Battle() {
		GameObject hud = Add<Canvas>("hud", null).gameObject, finish = Add<Canvas>("game finish", null).gameObject;
		uimanager ui = Add<uimanager>("uimanager", null);
		// Music, then the button click, then the low-time warning.
		Sounds(ui.gameObject);
		ui.InterstitialID = AdUnitId;
		ui.Maincanvas = hud.GetComponent<Canvas>();
		ui.GameFinish = finish.GetComponent<Canvas>();
		ui.pauseMenu = Picture("pause menu", hud).gameObject;
		ui.PauseMenuObjectivetext = Add<Text>("objective", ui.pauseMenu);
		ui.PauseMenurewardYext = Add<Text>("reward", ui.pauseMenu);
		ui.mainObjectivetext = Add<Text>("objective", hud);
		ui.TimeRemaining = Add<Text>("time", hud);
		ui.ShipsTowersKilled = Add<Text>("kills", hud);
		// Thirty images per bar, all with the same name; the tests tell segments apart only by
		// index, 0 to 29.
		ui.shiphealthImages = Enumerable.Range(0, 30).Select(i => Add<Image>("ship health", hud)).ToArray();
		ui.sailhealthsImages = Enumerable.Range(0, 30).Select(i => Add<Image>("sail health", hud)).ToArray();
		ui.PopupObjective = Picture("objective complete", hud, false).gameObject;
		ui.PopupTimeup = Picture("time up", hud, false).gameObject;
		ui.MatchWinLooseDilogue = Add<Image>("result", finish);
		ui.MatchWinLooseDilogueSprite = new[] { new Sprite("you win"), new Sprite("you lose") };
		ui.ObjectiveComplete = Add<Image>("objective", finish);
		ui.ObjectiveCompleteSprites = new[] { new Sprite("objective complete"), new Sprite("objective failed") };
		ui.objectiveCompleteDisomplete = Add<Text>("objective", finish);
		ui.CoinsEarnedText = Add<Text>("coins earned", finish);
		ui.coinstext = new[] { Add<Text>("coins", finish) };
		ui.loadingobject = Loader("menu");
		ui.loadingobject1 = Loader("battle");

		GameObject player = Add<ShipController>("player ship", null).gameObject;
		// FindGameObjectWithTag looks the player up by this tag, and only while the object is
		// active.
		player.tag = "player";
		// The side points are children of the player, but a child's position here does not follow
		// its parent. They are therefore placed at world x −15 and +15, beside the player at the
		// origin.
		GameObject[] sides = { NewObject("left point", player), NewObject("right point", player) };
		sides[0].transform.position = new Vector3(-15f, 0f, 0f);
		sides[1].transform.position = new Vector3(15f, 0f, 0f);
		ui.ships = Enumerable.Range(1, 4).Select(s => Add<MeshRenderer>("ship model " + s, player).gameObject).ToArray();
		// The gun renderers start turned off while their objects stay active.
		GameObject[] guns = Enumerable.Range(1, 4).Select(g => Add<MeshRenderer>("guns " + g, player)).Select(g => { g.enabled = false; return g.gameObject; }).ToArray();
		ui.gunsship2 = guns[0];
		ui.gunship22 = guns[1];
		ui.gunsship3 = guns[2];
		ui.gunsship33 = guns[3];
		// Add makes a new child named "cannon" under each side object, so the script sits one
		// level below Left Side and Right Side.
		Add<checkWhichCanonToFire>("cannon", NewObject("Left Side", player));
		Add<checkWhichCanonToFire>("cannon", NewObject("Right Side", player));

		NUMBEROFSHIPSCONTROLLER count = Add<NUMBEROFSHIPSCONTROLLER>("number of ships", null);
		// Four starting points at the corners of a 240 by 120 rectangle centred on the origin.
		GameObject[] starts = new[] { new Vector3(-120f, 0f, 60f), new Vector3(120f, 0f, 60f), new Vector3(-120f, 0f, -60f), new Vector3(120f, 0f, -60f) }
			.Select(p => { GameObject start = NewObject("starting point", null); start.transform.position = p; return start; }).ToArray();
		// Four boats share the same starting points and side points; NUMBEROFSHIPSCONTROLLER turns
		// on only the first numbers + 1 of them. On each boat the NavMeshAgent is added before
		// boatAiNavMesh.
		count.ships = Enumerable.Range(1, 4).Select(b => {
			GameObject boat = Add<ShipControllerenemy>("enemy boat " + b, null).gameObject;
			boat.tag = "enemy";
			boat.AddComponent<NavMeshAgent>();
			boatAiNavMesh ai = boat.AddComponent<boatAiNavMesh>();
			ai.startingpoints = starts;
			ai.playersides = sides;
			return boat;
		}).ToArray();
		Host.manager = ui.gameObject;
	}

	/// <summary>
	/// The GameObject constructor registers the object with the engine, so it belongs to the scene
	/// even without a parent; a null parent makes it a root.
	/// </summary>
	static GameObject NewObject(string name, GameObject parent, bool active = true) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Each call makes a fresh object, so every component in these scenes sits alone on its own
	/// object, named after what it shows.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new() => NewObject(name, parent, active).AddComponent<T>();

	static Image Picture(string name, GameObject parent, bool active = true) {
		Image image = Add<Image>(name, parent, active);
		// The sprite takes the object's name, so Host.Screen prints the object name followed by
		// the same word in brackets.
		image.sprite = new Sprite(name);
		return image;
	}

	/// <summary>A popup that its Animator slides "out" onto the screen.</summary>
	static GameObject Popup(string name, GameObject parent) {
		// The Animator starts with no "out" bool, which reads as false, so Host.Visible hides the
		// popup and everything under it until "out" is set to true.
		GameObject popup = Picture(name, parent).gameObject;
		popup.AddComponent<Animator>();
		return popup;
	}

	static void Sounds(GameObject owner) {
		// GetComponents returns the sources in the order they were added, so callers reach each
		// sound by its index; the battle tests take index 2 as the warning.
		for (int i = 0; i < 3; i++) {
			owner.AddComponent<AudioSource>();
		}
	}

	static GameObject Loader(string scene) {
		// The loader is a root object named "loader to " plus the scene name; script fields
		// receive its GameObject, not the component.
		LoadLevelOnClick loader = Add<LoadLevelOnClick>("loader to " + scene, null);
		loader.levelName = scene;
		return loader.gameObject;
	}
}
