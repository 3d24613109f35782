using UnityEngine;

/// <summary>
/// The race HUD. Its start button lets the race run (Enemy_Manager freezes it at Start), and
/// Game_Over shows the game-over panel. car_destroyed counts the traffic cars that rockets hit.
/// </summary>
public class InGameGUI : MonoBehaviour {
	public static int car_destroyed;
	public GameObject Game_Over_Panel;

	public void StartPressed () {
		Time.timeScale = 1;
	}

	public void Game_Over () {
		Game_Over_Panel.SetActive (true);
	}
}
