using UnityEngine;

/// <summary>
/// Level selection screen. A level tile sends Level_Selected with its level number, which is kept
/// for the race, and the garage opens.
/// </summary>
public class Level_Sellection : MonoBehaviour {
	public static int Sellected_Level;

	public void Level_Selected (int level) {
		Sellected_Level = level;
		Application.LoadLevel ("Garage");
	}
}
