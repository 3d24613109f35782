/*
 * Registers a builder for each of the game's five scenes with Host. Host.Load clears the previous
 * scene before it runs a builder, so every builder starts from an empty scene. Builders place
 * objects at (x, 0, z) with Obj, put scripts on them with Add, colliders with Box and named clips
 * with Clip, then fill the scripts' public fields as a scene file would. AddComponent calls Awake
 * at once on an active object, before those fields are set. Start waits for the next Host.Frame,
 * so it sees them filled.
 */
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as their scene files would build them. Each object is named
/// after the field that holds it, a controller after its class; art is a blank placeholder, an
/// empty object.
/// </summary>
public static class Scenes {
	public static void Register () {
		Host.Register ("MainMenu", MainMenu);
		Host.Register ("Tracks", Tracks);
		Host.Register ("Level_Sellection", Level_Sellection);
		Host.Register ("Garage", Garage);
		// Race is reached only under the name level2, so Application.LoadLevel or a load command
		// must use that name.
		Host.Register ("level2", Race);
	}

	/// <summary>
	/// The parent is set before the position, so x and z are relative to it: a child at x -5 under
	/// a parent at x 10 lands at world x 5. An inactive object hides all its children from Find,
	/// SendMessage, triggers and the frame loop until SetActive(true).
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float z = 0, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3 (x, 0, z);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Each call makes a new object, so components from Add never share one; AddComponent puts a
	/// second component on an existing object, as the music AudioSource is added.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, float x = 0, float z = 0) where T : Component, new () {
		return Obj (name, parent, x, z).AddComponent<T> ();
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Height is fixed at 2 and every object sits at y 0, so only x and z decide whether two boxes
	/// meet; width runs along x and length along z.
	/// </summary>
	static void Box (GameObject o, float width, float length, bool trigger = false) {
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, 2, length);
		box.isTrigger = trigger;
	}

	static void MainMenu () {
		QuitUIController quit = Add<QuitUIController> ("QuitUIController");
		quit.mainMenu = Obj ("mainMenu");
		quit.exitMenu = Obj ("exitMenu", active: false);
	}

	static void Tracks () {
		LocationSelectionUI ui = Add<LocationSelectionUI> ("LocationSelectionUI");
		ui.gameObject.AddComponent<AudioSource> ().clip = Clip ("music");
		ui.clickClip = Clip ("click");
		ui.points = Add<UILabel> ("points");
		ui.tweener = Add<TweenAlpha> ("tweener");
		ui.location = Obj ("location", active: false);
		ui.locationsArray = new GameObject[4];
		for (int i = 0; i < ui.locationsArray.Length; i++) {
			GameObject tile = ui.locationsArray[i] = Obj ("Track" + (i + 1), x: 10 * i);
			Box (tile, 8, 8);
			ItemClick item = tile.AddComponent<ItemClick> ();
			// The item's index is 1-based while its array slot is i, so Track1 has index 1 in slot
			// 0.
			item.index = i + 1;
			item.lockSprite = Obj ("lockSprite" + (i + 1), tile);
			item.locationUIController = ui;
		}
	}

	static void Level_Sellection () {
		Add<Level_Sellection> ("Level_Sellection");
		Lock_Unlock locks = Add<Lock_Unlock> ("Lock_Unlock");
		for (int level = 2; level <= 20; level++) {
			// Each level from 2 to 20 needs a public field on Lock_Unlock named Unlock_ plus the
			// number, or GetField gives null and SetValue throws; each object stands at x equal to
			// its level.
			typeof (Lock_Unlock).GetField ("Unlock_" + level).SetValue (locks, Obj ("Unlock_" + level, x: level));
		}
	}

	static void Garage () {
		BikeSelectionUI ui = Add<BikeSelectionUI> ("BikeSelectionUI");
		ui.gameObject.AddComponent<AudioSource> ().clip = Clip ("music");
		ui.clickClip = Clip ("click");
		ui.Garage = Obj ("Garage");
		ui.GUI = Obj ("GUI");
		ui.Loading_Screen = Obj ("Loading_Screen", active: false);
		ui.specs = new GameObject[5];
		for (int i = 0; i < ui.specs.Length; i++) {
			ui.specs[i] = Obj ("specs" + i, ui.Garage);
		}
		ui.price = Add<UILabel> ("price", ui.GUI);
		ui.totalPointsLbl = Add<UILabel> ("totalPointsLbl", ui.GUI);
		ui.slider_TopSpeed = Add<UISlider> ("slider_TopSpeed", ui.GUI);
		ui.slider_Handling = Add<UISlider> ("slider_Handling", ui.GUI);
		ui.slider_Brakes = Add<UISlider> ("slider_Brakes", ui.GUI);
		ui.tweener = Add<TweenAlpha> ("tweener", ui.GUI);
		ui.buyBtn = Obj ("buyBtn", ui.GUI);
		ui.selectBtn = Obj ("selectBtn", ui.GUI);
	}

	// The race. The rival starts 70 ahead at 30 a second; the player's bike climbs to 100, so it
	// wins by accelerating and loses by braking.
	static void Race () {
		GameObject camera = Obj ("Main Camera", tag: "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<Explosion_Sound> ().Explosion_Clip = Clip ("explosion");

		GameObject player = Obj ("Player", tag: "Player");
		Box (player, 2, 4);
		player.AddComponent<Animation> ();
		player_controls controls = player.AddComponent<player_controls> ();
		// A prefab stays out of the scene and is never active, so the collider and rocket script
		// put on it get no Awake and no frames; each copy made by Instantiate joins the scene and
		// gets its Awake then.
		controls.Rocket = Host.Prefab ("rocket");
		Box (controls.Rocket, 1, 2, true);
		controls.Rocket.AddComponent<rocket> ();
		Add<rotate> ("wheel", player);

		Find_Distance distance = Add<Find_Distance> ("Find_Distance");
		distance.Player = player;
		distance.Enemy = Rival (Obj ("Enemy", x: 5, z: 70));
		Rival (Obj ("Enemy2", x: -5, z: 40));
		Rival (Obj ("Enemy3", x: 10, z: 20));
		distance.Distance_To_Beat_Enim = 50;
		distance.To_Beat_player = 200;
		distance.Print_Distance = Add<UILabel> ("Print_Distance");
		distance.Distance_Ticker = Obj ("Distance_Ticker", active: false);
		distance.Distance_Ticker_Label = Add<UILabel> ("Distance_Ticker_Label", distance.Distance_Ticker);
		distance.Beaten_Player_With_Distance = Obj ("Beaten_Player_With_Distance", active: false);
		InGameGUI gui = Add<InGameGUI> ("InGameGUI");
		gui.Game_Over_Panel = Obj ("Game_Over_Panel", gui.gameObject, active: false);
		distance.Player_Die = gui.gameObject;
		Game_Won won = Add<Game_Won> ("Game_Won");
		won.Win_Panel = Obj ("Win_Panel", won.gameObject, active: false);
		distance.Game_Won = won.gameObject;
		Enemy_Manager manager = Add<Enemy_Manager> ("Enemy_Manager");
		// The prefab is built through Rival, so any copy of it carries the Enemy tag and every
		// sensor, which Clone copies as children.
		manager._New__Enemy = Rival (Host.Prefab ("Rival"));
		distance.Enemy_Manage = manager.gameObject;

		Game_Over over = Add<Game_Over> ("Game_Over");
		over.Rocket_Die_Ticker = Obj ("Rocket_Die_Ticker", over.gameObject, active: false);
		Add<Ticker_Handler> ("Ticker_Handler").Tweener1 = Add<TweenPosition> ("Tweener1");
		Add<Visible_InVisible> ("Visible_InVisible");
		Add<Find_Distance_For_Multi_Player> ("Find_Distance_For_Multi_Player");

		float[,] traffic = { { 0, 100 }, { 5, 150 }, { -5, 250 }, { 5, 300 } };
		for (int i = 0; i < traffic.GetLength (0); i++) {
			GameObject car = Obj ("AI_car" + (i + 1), x: traffic[i, 0], z: traffic[i, 1], tag: "AI_car");
			Box (car, 2, 4);
			car.AddComponent<AI_Car> ();
		}
	}

	// A rival bike with its sensors: the side ones beside it, the traffic one ahead of it.
	static GameObject Rival (GameObject rival) {
		rival.tag = "Enemy";
		rival.AddComponent<Enemy_Bike_AI> ().Not_To_Use = true;
		// The side sensors sit one lane (5) to each side, 10 long and centred on the rival's z: a
		// traffic car 2 wide and 4 long meets the left one when its x is within 2 of the rival's x
		// minus 5 and its z is within 7 of the rival's.
		Box (Add<Detect_Left_Car> ("Detect_Left_Car", rival, -5).gameObject, 2, 10, true);
		Box (Add<Detect_Right_Car> ("Detect_Right_Car", rival, 5).gameObject, 2, 10, true);
		// Centred 10 ahead, this box meets a car 2 wide and 4 long in the rival's lane when the
		// car is more than 3 but less than 17 ahead and within 2 in x.
		Box (Add<Detect_Car> ("Detect_Car", rival, 0, 10).gameObject, 2, 10, true);
		Box (Add<Front_Speed_Check> ("Front_Speed_Check", rival, 0, 3).gameObject, 20, 4, true);
		Add<Deteck_Attack> ("Deteck_Attack", rival).gameObject.AddComponent<Animation> ();
		return rival;
	}
}
