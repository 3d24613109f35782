using UnityEngine;

/// <summary>
/// Music and sound settings, kept in PlayerPrefs. Both are on until the player turns them off.
/// </summary>
public class Constants {
	public static bool isMusicOn () {
		return PlayerPrefs.GetInt ("music_on", 1) == 1;
	}

	public static bool isSoundOn () {
		return PlayerPrefs.GetInt ("sound_on", 1) == 1;
	}
}
