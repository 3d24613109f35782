using UnityEngine;

/// <summary>
/// The win screen: shows its panel, opens the next level and pays the race reward.
/// </summary>
public class Game_Won : MonoBehaviour {
	public GameObject Win_Panel;
	public int Reward = 1000;

	public void Show () {
		Win_Panel.SetActive (true);
		// Lock_Unlock hides the locks up to "open_level"; a level won again opens nothing new.
		if (Level_Sellection.Sellected_Level + 1 > PlayerPrefs.GetInt ("open_level")) {
			PlayerPrefs.SetInt ("open_level", Level_Sellection.Sellected_Level + 1);
		}
		PlayerPrefs.SetInt ("user_cash", PlayerPrefs.GetInt ("user_cash", 0) + Reward);
	}
}
