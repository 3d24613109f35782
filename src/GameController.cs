using UnityEngine;

/// <summary>
/// The player's choices, kept across scenes through Singleton: the bike, the track (stage) and the
/// game mode.
/// </summary>
public class GameController {
	public int bikeSelected;
	public int selectedStage;
	public int gameMode;

	public void SetGameMode (int mode) {
		gameMode = mode;
	}

	/// <summary>
	/// True while track N is not bought yet, that is while "track_locked"+N is not 1.
	/// </summary>
	public bool getisLocked (int track) {
		return PlayerPrefs.GetInt ("track_locked" + track) != 1;
	}
}
