/*
 * Drives the example game's scenes through a test host and checks what a player would meet in the
 * garage, the track and level menus, the quit menu, races, rivals, rockets and sound settings.
 * Each test gets a fresh instance, so the constructor runs Host.Reset and Scenes.Register and
 * captures console output before any test code runs. Helpers step time in 1/60 s frames and find
 * objects by name. Assertions read the scene objects, PlayerPrefs, static fields and the captured
 * log of animations, audio and application calls.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the example's scenes, then taps, presses keys and lets time run as a player would.
public class GameTests {
	// The ad manager that the game finds by its tag; the ad service itself isn't here.
	class Ads : MonoBehaviour {
		/// <summary>
		/// Static, so its value carries over between tests; the play test zeroes it after adding
		/// the tagged object. ShowInterstitial is private, so nothing in this file calls it
		/// directly and only a message sent to the object can raise the count.
		/// </summary>
		public static int interstitials;

		void ShowInterstitial () {
			interstitials++;
		}
	}

	/// <summary>
	/// Holds everything written to the console since the test began, so a later assertion still
	/// matches a line logged earlier in the same test.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit builds a new GameTests for every test, so this runs before each one.
	/// </summary>
	public GameTests () {
		Host.Reset ();
		Scenes.Register ();
		Console.SetOut (output);
	}

	/// <summary>
	/// Runs one frame after loading so the scene has stepped once before a test sends messages or
	/// checks objects.
	/// </summary>
	static void Load (string scene) {
		Host.Load (scene);
		Host.Frame (1 / 60f);
	}

	static void Wait (float seconds) {
		// Seconds become a frame count: Wait (0.1f) runs 6 frames, Wait (3.9f) runs 234, and Wait
		// (0.95f) runs 57.
		for (int frame = (int) Math.Round (seconds * 60); frame > 0; frame--) {
			Host.Frame (1 / 60f);
		}
	}

	static void Send (string name, string message, object argument = null) {
		// If no object is found, Find returns null and this throws, which fails the test.
		GameObject.Find (name).SendMessage (message, argument);
	}

	/// <summary>
	/// An object counts as shown when GameObject.Find returns it, which in Unity requires it to be
	/// active.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Picks the level through the level-selection scene, then loads level2 directly. Passing false
	/// for start leaves the race unstarted for tests that place objects by hand.
	/// </summary>
	static void Race (int level, bool start = true) {
		Load ("Level_Sellection");
		Send ("Level_Sellection", "Level_Selected", level);
		Wait (0.1f);
		Load ("level2");
		if (start) {
			Send ("InGameGUI", "StartPressed");
		}
	}

	/// <summary>
	/// Gives up after 3600 frames, which is 60 s of game time, without failing. The next assertion
	/// then reports the missing object.
	/// </summary>
	static void WaitFor (string name) {
		for (int frame = 0; frame < 3600 && !Shown (name); frame++) {
			Host.Frame (1 / 60f);
		}
	}

	// The panel shows 4 s after the banner, and time stops.
	static void FourSecondsLater (string panel) {
		// The 3.9 s and 0.2 s waits place the 4 s mark within about 0.1 s on either side of the
		// moment WaitFor first saw the banner.
		Wait (3.9f);
		Assert.False (Shown (panel));
		Wait (0.2f);
		Assert.True (Shown (panel));
		Assert.Equal (0, Time.timeScale);
	}

	static void Show (string bikes) {
		// Builds one character per specs0 to specs4, so "-x---" means only specs1 is shown.
		Assert.Equal (bikes, string.Concat (Enumerable.Range (0, 5).Select (i => Shown ("specs" + i) ? "x" : "-")));
	}

	[Fact]
	public void Garage_arrows_wrap_between_bikes_1_and_4_and_show_the_current_one () {
		Load ("Garage");
		Show ("-x---");
		Assert.True (Shown ("selectBtn") && !Shown ("buyBtn"));

		Send ("BikeSelectionUI", "LeftPressed");
		// Pressing left from bike 1 wraps round to bike 4.
		Show ("----x");
		Assert.Equal (0.4f, Get<UISlider> ("slider_TopSpeed").value);
		Assert.Equal (4 / 18f, Get<UISlider> ("slider_Brakes").value);
		Assert.True (Shown ("buyBtn") && !Shown ("selectBtn"));
		Assert.Equal ("10000", Get<UILabel> ("price").text);

		Send ("BikeSelectionUI", "RightPressed");
		Show ("-x---");
		Send ("BikeSelectionUI", "RightPressed");
		Show ("--x--");
		Assert.Equal (2 / 23f, Get<UISlider> ("slider_Handling").value);
		// When a bike is already owned, the price label stays in the scene but is disabled.
		Assert.True (Shown ("selectBtn") && !Get<UILabel> ("price").enabled);
	}

	[Fact]
	public void Garage_buys_a_bike_with_enough_cash_only () {
		// With 6000 cash the 10000 bike cannot be bought, but the next bike left can, and buying
		// it leaves 1000.
		PlayerPrefs.SetInt ("user_cash", 6000);
		Load ("Garage");
		Send ("BikeSelectionUI", "LeftPressed");
		Send ("BikeSelectionUI", "BuyPressed");
		Assert.Equal (6000, PlayerPrefs.GetInt ("user_cash"));
		// The car_locked key is set to 1 when a bike is bought and stays 0 when the purchase
		// fails.
		Assert.Equal (0, PlayerPrefs.GetInt ("car_locked4"));
		Assert.True (Shown ("buyBtn"));

		Send ("BikeSelectionUI", "LeftPressed");
		Send ("BikeSelectionUI", "BuyPressed");
		Assert.Equal (1000, PlayerPrefs.GetInt ("user_cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car_locked3"));
		Assert.True (Shown ("selectBtn") && !Shown ("buyBtn"));
		Wait (0.5f);
		// The cash label counts down over time: after 0.5 s it lies strictly between the old and
		// new amounts, and 2 s later it reads 1000.
		Assert.InRange (int.Parse (Get<UILabel> ("totalPointsLbl").text), 1001, 5999);
		Wait (2);
		Assert.Equal ("1000", Get<UILabel> ("totalPointsLbl").text);
	}

	[Fact]
	public void Garage_play_starts_the_race_and_back_returns_to_the_levels () {
		Host.Load ("Garage");
		// The ads object is added after loading but before the first frame, so it already exists
		// when the garage first steps.
		new GameObject ("ads") { tag = "ad_manager" }.AddComponent<Ads> ();
		Ads.interstitials = 0;
		Host.Frame (1 / 60f);
		Send ("BikeSelectionUI", "RightPressed");
		Send ("BikeSelectionUI", "PlayPressed");
		// One press to the right from the default bike 1 selects bike 2.
		Assert.Equal (2, Singleton<GameController>.Instance.bikeSelected);
		Assert.True (Shown ("Loading_Screen") && !Shown ("Garage") && !Shown ("GUI"));
		Wait (0.3f);
		Assert.True (Shown ("Find_Distance"));
		Assert.Equal (1, Ads.interstitials);

		Load ("Garage");
		Send ("BikeSelectionUI", "BackPressed");
		Wait (0.3f);
		Assert.True (Shown ("Lock_Unlock"));
	}

	[Fact]
	public void Tracks_3_and_4_are_locked_until_bought_with_enough_cash () {
		PlayerPrefs.SetInt ("user_cash", 6000);
		Load ("Tracks");
		// With no purchases made, only tracks 3 and 4 show lock sprites.
		Assert.Equal (new[] { false, false, true, true }, new[] { 1, 2, 3, 4 }.Select (i => Shown ("lockSprite" + i)));
		Assert.Equal ("6000", Get<UILabel> ("points").text);

		Send ("Track4", "OnClick");
		Assert.True (Shown ("lockSprite4") && !Shown ("location"));
		Assert.Equal (6000, PlayerPrefs.GetInt ("user_cash"));

		// On a locked track that the player can afford, the first click buys it for 5000 and does
		// not open the popup. Only the second click opens it.
		Send ("Track3", "OnClick");
		Assert.False (Shown ("lockSprite3") || Shown ("location"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("user_cash"));
		Assert.Equal ("1000", Get<UILabel> ("points").text);

		Send ("Track3", "OnClick");
		Assert.True (Shown ("location"));
		Assert.Equal (3, Singleton<GameController>.Instance.selectedStage);
		Assert.Equal (1000, PlayerPrefs.GetInt ("user_cash"));
	}

	[Fact]
	public void Tracks_mode_popup_records_the_mode_and_escape_leaves () {
		Load ("Tracks");
		Send ("Track2", "OnClick");
		Assert.True (Shown ("location"));
		Assert.Equal (2, Singleton<GameController>.Instance.selectedStage);
		Send ("LocationSelectionUI", "Mode2Pressed");
		Assert.Equal (2, Singleton<GameController>.Instance.gameMode);
		Wait (0.1f);
		Assert.True (Shown ("Lock_Unlock"));

		Load ("Tracks");
		Host.Press (KeyCode.Escape);
		Wait (0.1f);
		Assert.True (Shown ("QuitUIController"));
	}

	[Fact]
	public void Level_locks_open_up_to_open_level_and_a_tile_opens_the_garage () {
		Load ("Level_Sellection");
		// Enumerable.Range (2, 19) covers levels 2 to 20. With no open_level saved, all of them
		// are locked; with 5 saved, only levels above 5 are.
		Assert.True (Enumerable.Range (2, 19).All (level => Shown ("Unlock_" + level)));

		PlayerPrefs.SetInt ("open_level", 5);
		Load ("Level_Sellection");
		Assert.Equal (Enumerable.Range (2, 19).Select (level => level > 5), Enumerable.Range (2, 19).Select (level => Shown ("Unlock_" + level)));

		Send ("Level_Sellection", "Level_Selected", 3);
		Assert.Equal (3, Level_Sellection.Sellected_Level);
		Wait (0.1f);
		Assert.True (Shown ("BikeSelectionUI"));
	}

	[Fact]
	public void Quit_menu_buttons () {
		Load ("MainMenu");
		GameObject.Find ("mainMenu").SetActive (false);
		// The exit menu is shown by hand, with the main menu hidden, so NoPressed can be checked
		// from that state.
		GameObject.Find ("QuitUIController").GetComponent<QuitUIController> ().exitMenu.SetActive (true);
		Send ("QuitUIController", "NoPressed");
		Assert.True (Shown ("mainMenu") && !Shown ("exitMenu"));

		Send ("QuitUIController", "RateUsPressed");
		Send ("QuitUIController", "YesPressed");
		// Pressing rate-us logs an OpenURL line, and pressing yes logs Application.Quit directly
		// after it.
		Assert.Contains ("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.need.for.motoracer\nApplication.Quit", output.ToString ());
	}

	[Fact]
	public void Race_is_won_by_accelerating_past_the_rival () {
		Race (1);
		Send ("Player", "Accelerate");
		WaitFor ("Distance_Ticker");
		Assert.Equal ("You Have beat your Opponent 50.m", Get<UILabel> ("Distance_Ticker_Label").text);
		Assert.Contains ("Player plays animation Win", output.ToString ());
		FourSecondsLater ("Win_Panel");
		// Winning level 1 saves open_level 2 and pays 1000.
		Assert.Equal (2, PlayerPrefs.GetInt ("open_level"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("user_cash"));

		// A slow frame as the win panel comes still pays once.
		Race (1);
		Send ("Player", "Accelerate");
		WaitFor ("Distance_Ticker");
		Wait (3.9f);
		// A single 0.25 s frame crosses the 4 s mark in one step. Cash going from 1000 to exactly
		// 2000 shows the win paid once.
		Host.Frame (0.25f);
		Assert.Equal (2000, PlayerPrefs.GetInt ("user_cash"));
	}

	[Fact]
	public void Race_is_lost_when_left_behind () {
		Race (1);
		Send ("Player", "Brake");
		WaitFor ("Beaten_Player_With_Distance");
		Assert.InRange (Time.time, 3, 10);
		FourSecondsLater ("Game_Over_Panel");
		// A loss leaves open_level at its unset value of 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("open_level"));
		Wait (0.1f);
		Assert.False (Shown ("Beaten_Player_With_Distance"));

		// Catching up again within the 4 s takes the banner away and the race goes on.
		Race (1);
		Wait (3.9f);
		Send ("Player", "Accelerate");
		WaitFor ("Beaten_Player_With_Distance");
		Wait (4.2f);
		// The 4.2 s wait goes past the 4 s window, so the game-over panel would be showing by now
		// had the banner stayed.
		Assert.False (Shown ("Beaten_Player_With_Distance") || Shown ("Game_Over_Panel"));
	}

	[Fact]
	public void A_win_keeps_a_higher_open_level_and_pays_again () {
		PlayerPrefs.SetInt ("open_level", 10);
		Race (3, false);
		// Show is sent twice and pays 1000 each time. open_level stays at 10 because beating level
		// 3 does not lower it.
		Send ("Game_Won", "Show");
		Send ("Game_Won", "Show");
		Assert.Equal (10, PlayerPrefs.GetInt ("open_level"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("user_cash"));
	}

	[Fact]
	public void Distance_shows_who_leads_and_the_level_rules () {
		Race (1);
		UILabel distance = Get<UILabel> ("Print_Distance");
		// At the start the label reads 70 in red; after accelerating for 9 s it turns green.
		Assert.Equal ("70", distance.text);
		Assert.Equal (Color.red, distance.color);
		Send ("Player", "Accelerate");
		Wait (9);
		Assert.Equal (Color.green, distance.color);
		Assert.InRange (int.Parse (distance.text), 1, 200);

		Race (4);
		Assert.Equal ("Chase the Biker ", Get<UILabel> ("Print_Distance").text);

		Race (6, false);
		Assert.Contains ("Here Is : Enemy[2] Position Is: 20", output.ToString ());
		// Moving Enemy3 to z 100 makes the label read 100.
		GameObject.Find ("Enemy3").transform.position = new Vector3 (10, 0, 100);
		Wait (0.1f);
		Assert.Equal ("100", Get<UILabel> ("Print_Distance").text);
		foreach (GameObject rival in GameObject.FindGameObjectsWithTag ("Enemy")) {
			UnityEngine.Object.Destroy (rival);
		}
		Wait (0.1f);
		Assert.Equal ("You Have Killed all your Opponents", Get<UILabel> ("Distance_Ticker_Label").text);

		// A rival spawned ahead of the others becomes the one to beat.
		Race (6);
		Wait (3.1f);
		// A rival spawned at z 300 shortly after the start makes the label read between 400 and
		// 450.
		Send ("Enemy_Manager", "New_Enemy", new Vector3 (0, 0, 300));
		Wait (0.1f);
		Assert.InRange (int.Parse (Get<UILabel> ("Print_Distance").text), 400, 450);
	}

	[Fact]
	public void Rival_senses_traffic_and_the_player () {
		Race (1, false);
		// A rival spawned beside a car senses it from its first frame.
		GameObject spawned = (GameObject) UnityEngine.Object.Instantiate (Get<Enemy_Manager> ("Enemy_Manager")._New__Enemy, new Vector3 (0, 0, 250), Quaternion.identity);
		Wait (0.1f);
		// The check runs 6 frames after spawning, with traffic car AI_car1 still at its start
		// position.
		Assert.True (spawned.GetComponent<Enemy_Bike_AI> ()._Car_Is_At_Left);

		Enemy_Bike_AI rival = Get<Enemy_Bike_AI> ("Enemy");
		Transform left = GameObject.Find ("AI_car1").transform, ahead = GameObject.Find ("AI_car2").transform;
		// Each step moves a traffic car and reads the rival 6 frames later. AI_car1 at z 70 sets
		// the left flag, and at z 100 clears it.
		left.position = new Vector3 (0, 0, 70);
		Wait (0.1f);
		Assert.True (rival._Car_Is_At_Left);
		left.position = new Vector3 (0, 0, 100);
		Wait (0.1f);
		Assert.False (rival._Car_Is_At_Left);

		ahead.position = new Vector3 (5, 0, 82);
		Wait (0.1f);
		// An ahead car at x 5 leaves the rival at x 0.
		Assert.Equal (0, rival.transform.position.x);

		left.position = new Vector3 (-5, 0, 70);
		Wait (0.1f);
		ahead.position = new Vector3 (0, 0, 82);
		Wait (0.1f);
		// With AI_car1 moved to x -5, an ahead car at x 0 moves the rival to x 5.
		Assert.Equal (5, rival.transform.position.x);

		left.position = new Vector3 (0, 0, 70);
		GameObject.Find ("AI_car3").transform.position = new Vector3 (10, 0, 70);
		Wait (0.1f);
		ahead.position = new Vector3 (5, 0, 82);
		Wait (0.1f);
		// The rival stays at x 5 when cars are at x 0 and x 10.
		Assert.Equal (5, rival.transform.position.x);

		GameObject.Find ("Player").transform.position = new Vector3 (0, 0, 69.5f);
		Wait (0.1f);
		// Moving the player to z 69.5 sets the rival's speed to 40.
		Assert.Equal (40, rival.Enim_Racing_Speed);
	}

	[Fact]
	public void Rivals_spawn_ahead_at_most_once_in_3_seconds () {
		Race (1);
		Wait (3.1f);
		Send ("Enemy_Manager", "New_Enemy", new Vector3 (0, 0, 10));
		Send ("Enemy_Manager", "Send_New_Enemy", new Vector3 (0, 0, 10));
		// New_Enemy and Send_New_Enemy sent in the same frame give a single Rival at z 160, placed
		// 150 ahead of the given z of 10.
		Assert.Equal (new[] { 160f }, GameObject.FindGameObjectsWithTag ("Enemy").Where (o => o.name == "Rival").Select (o => o.transform.position.z));
		Wait (3.1f);
		Send ("Enemy_Manager", "Send_New_Enemy", new Vector3 (0, 0, 10));
		Assert.Contains (210f, GameObject.FindGameObjectsWithTag ("Enemy").Select (o => o.transform.position.z));
		// After another 3.1 s a second spawn, at z 210, is allowed.
		Assert.Equal (5, GameObject.FindGameObjectsWithTag ("Enemy").Length);
	}

	[Fact]
	public void Rocket_hits_the_traffic_car_ahead_or_ends_at_its_target () {
		Race (1);
		// car_destroyed is a static that carries over between tests, so it is read first and the
		// check is on the change.
		int destroyed = InGameGUI.car_destroyed;
		Send ("Player", "Fire");
		Wait (0.1f);
		Send ("Player", "Fire");
		// Two fires 0.1 s apart leave only one rocket.
		Assert.Single (Host.Active (), o => o.name == "rocket");
		Wait (1);
		Assert.False (Shown ("AI_car1") || Shown ("rocket"));
		Assert.Equal (destroyed + 1, InGameGUI.car_destroyed);
		Assert.Contains ("Main Camera plays audio explosion", output.ToString ());

		// With no traffic car ahead, the rocket still exists at 0.95 s and is gone by 1.05 s. It
		// clears rocket_exist and adds no kill.
		Send ("Player", "Fire");
		Wait (0.95f);
		Assert.True (Shown ("rocket"));
		Wait (0.1f);
		Assert.False (Shown ("rocket") || rocket.rocket_exist);
		Assert.Equal (destroyed + 1, InGameGUI.car_destroyed);
	}

	[Fact]
	public void Hit_and_rocket_death_banners () {
		Race (1);
		Send ("Deteck_Attack", "I_AM_Hit");
		Assert.Contains ("Deteck_Attack plays animation Hit", output.ToString ());
		Send ("Game_Over", "Die_With_Rocket");
		Assert.True (Shown ("Rocket_Die_Ticker"));
	}

	[Fact]
	public void Sound_and_music_off_keep_the_screens_silent () {
		PlayerPrefs.SetInt ("sound_on", 0);
		PlayerPrefs.SetInt ("music_on", 0);
		Load ("Garage");
		Send ("BikeSelectionUI", "RightPressed");
		Load ("level2");
		Send ("Main Camera", "play_explosion_sound");
		// The captured output covers both the garage press and the explosion message, and no audio
		// line appears in it.
		Assert.DoesNotContain ("plays audio", output.ToString ());
	}
}
