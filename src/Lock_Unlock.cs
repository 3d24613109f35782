/*
 * Hides the lock overlays of opened levels, using the level number stored under open_level in
 * PlayerPrefs. Start reads that number once, and a switch deactivates every overlay from Unlock_2
 * up to that level, so the hidden overlays always form an unbroken run starting at level 2. A
 * value with no matching case leaves every overlay as placed in the scene, and no path here ever
 * reactivates one.
 */
using UnityEngine;

public class Lock_Unlock : MonoBehaviour {
	/// <summary>
	/// Level 1 has no overlay field; this overlay for level 2 is the first in the list and is
	/// hidden by every case of the switch.
	/// </summary>
	public GameObject Unlock_2;
	public GameObject Unlock_3;
	public GameObject Unlock_4;
	public GameObject Unlock_5;
	public GameObject Unlock_6;
	public GameObject Unlock_7;
	public GameObject Unlock_8;
	public GameObject Unlock_9;
	public GameObject Unlock_10;
	/// <summary>
	/// Hidden only when open_level is between 11 and 20, since those are the cases that include it.
	/// </summary>
	public GameObject Unlock_11;
	public GameObject Unlock_12;
	public GameObject Unlock_13;
	public GameObject Unlock_14;
	public GameObject Unlock_15;
	public GameObject Unlock_16;
	public GameObject Unlock_17;
	public GameObject Unlock_18;
	public GameObject Unlock_19;
	/// <summary>
	/// Only the case for 20 deactivates this overlay.
	/// </summary>
	public GameObject Unlock_20;
	/// <summary>
	/// Read once in Start and never again, so a level opened while this scene runs does not change
	/// the overlays until the script starts anew.
	/// </summary>
	private int Prefs_Level;
	
	void Start () {
	
		// GetInt with no default returns 0 for a missing key, and 0 matches no case, so a fresh
		// save shows every lock.
		Prefs_Level = PlayerPrefs.GetInt ("open_level");
		
		// Case n deactivates Unlock_2 through Unlock_n, which is n - 1 overlays. With no default,
		// the values 0, 1, negatives and anything above 20 change nothing.
		switch (Prefs_Level) {
		// A stored 2 hides only the second level's lock, and levels 3 onward stay covered.
		case 2:
			Unlock_2.SetActive (false);
			break;
		case 3:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			break;
		case 4:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			break;
		// Example: a stored 5 hides overlays 2, 3, 4 and 5 and leaves 6 through 20 untouched.
		case 5:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			break;
		case 6:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			break;
		case 7:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			break;
		case 8:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			break;
		case 9:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			break;
		// Ten opened levels means nine overlays hidden, because the first level has none.
		case 10:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			break;
		case 11:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			break;
		case 12:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			break;
		// Each case repeats every call of the one before it and adds one more, so 13 makes twelve
		// calls.
		case 13:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			break;
		case 14:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			break;
		case 15:
			Unlock_2.SetActive (false);
			Unlock_3.SetActive (false);
			Unlock_4.SetActive (false);
			Unlock_5.SetActive (false);
			Unlock_6.SetActive (false);
			Unlock_7.SetActive (false);
			Unlock_8.SetActive (false);
			Unlock_9.SetActive (false);
			Unlock_10.SetActive (false);
			Unlock_11.SetActive (false);
			Unlock_12.SetActive (false);
			Unlock_13.SetActive (false);
			Unlock_14.SetActive (false);
			Unlock_15.SetActive (false);
			break;
			// The cases below are indented deeper but follow the same pattern, each adding the
			// next overlay to the previous case's list.
			case 16:
				Unlock_2.SetActive (false);
				Unlock_3.SetActive (false);
				Unlock_4.SetActive (false);
				Unlock_5.SetActive (false);
				Unlock_6.SetActive (false);
				Unlock_7.SetActive (false);
				Unlock_8.SetActive (false);
				Unlock_9.SetActive (false);
				Unlock_10.SetActive (false);
				Unlock_11.SetActive (false);
				Unlock_12.SetActive (false);
				Unlock_13.SetActive (false);
				Unlock_14.SetActive (false);
				Unlock_15.SetActive (false);
				Unlock_16.SetActive (false);
				break;
			case 17:
				Unlock_2.SetActive (false);
				Unlock_3.SetActive (false);
				Unlock_4.SetActive (false);
				Unlock_5.SetActive (false);
				Unlock_6.SetActive (false);
				Unlock_7.SetActive (false);
				Unlock_8.SetActive (false);
				Unlock_9.SetActive (false);
				Unlock_10.SetActive (false);
				Unlock_11.SetActive (false);
				Unlock_12.SetActive (false);
				Unlock_13.SetActive (false);
				Unlock_14.SetActive (false);
				Unlock_15.SetActive (false);
				Unlock_16.SetActive (false);
				Unlock_17.SetActive (false);
				break;
			case 18:
				Unlock_2.SetActive (false);
				Unlock_3.SetActive (false);
				Unlock_4.SetActive (false);
				Unlock_5.SetActive (false);
				Unlock_6.SetActive (false);
				Unlock_7.SetActive (false);
				Unlock_8.SetActive (false);
				Unlock_9.SetActive (false);
				Unlock_10.SetActive (false);
				Unlock_11.SetActive (false);
				Unlock_12.SetActive (false);
				Unlock_13.SetActive (false);
				Unlock_14.SetActive (false);
				Unlock_15.SetActive (false);
				Unlock_16.SetActive (false);
				Unlock_17.SetActive (false);
				Unlock_18.SetActive (false);
				break;
			case 19:
				Unlock_2.SetActive (false);
				Unlock_3.SetActive (false);
				Unlock_4.SetActive (false);
				Unlock_5.SetActive (false);
				Unlock_6.SetActive (false);
				Unlock_7.SetActive (false);
				Unlock_8.SetActive (false);
				Unlock_9.SetActive (false);
				Unlock_10.SetActive (false);
				Unlock_11.SetActive (false);
				Unlock_12.SetActive (false);
				Unlock_13.SetActive (false);
				Unlock_14.SetActive (false);
				Unlock_15.SetActive (false);
				Unlock_16.SetActive (false);
				Unlock_17.SetActive (false);
				Unlock_18.SetActive (false);
				Unlock_19.SetActive (false);
				break;
			// This last case hides all nineteen overlays; a stored 21 or higher skips the switch
			// entirely and leaves all of them as placed.
			case 20:
				Unlock_2.SetActive (false);
				Unlock_3.SetActive (false);
				Unlock_4.SetActive (false);
				Unlock_5.SetActive (false);
				Unlock_6.SetActive (false);
				Unlock_7.SetActive (false);
				Unlock_8.SetActive (false);
				Unlock_9.SetActive (false);
				Unlock_10.SetActive (false);
				Unlock_11.SetActive (false);
				Unlock_12.SetActive (false);
				Unlock_13.SetActive (false);
				Unlock_14.SetActive (false);
				Unlock_15.SetActive (false);
				Unlock_16.SetActive (false);
				Unlock_17.SetActive (false);
				Unlock_18.SetActive (false);
				Unlock_19.SetActive (false);
				Unlock_20.SetActive (false);
				break;
			}
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
}
