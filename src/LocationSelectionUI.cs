using UnityEngine;
using System.Collections;

/// <summary>
/// Track selection screen. Buys tracks 3 and 4 with saved cash, and opens the mode popup for any
/// other tap.
/// </summary>
public class LocationSelectionUI : MonoBehaviour {
	public GameObject[] locationsArray;
	public TweenAlpha tweener;
	public UILabel points;
	public int unlockedLocations = 1;
		public AudioClip clickClip;
	
	public GameObject location;
	private int totalCash;

	void Start () {
		Time.timeScale = 1;
		
		if (Constants.isMusicOn()) {
			audio.Play ();
		}
		
		// Tracks 1 and 2 are marked owned on every visit.
		PlayerPrefs.SetInt("track_locked1", 1);
		PlayerPrefs.SetInt("track_locked2", 1);

		tweener.gameObject.SetActive (true);
		totalCash = PlayerPrefs.GetInt("user_cash", 0);
		points.text = totalCash +"";
		LoadLocations();
		Invoke ("faderOut", 0.7f);
	}

	
	void faderOut()
	{
		tweener.enabled = true;
		tweener.Play (true);
	}


	void LoadLocations()
	{
		// Entry i is track i + 1. When getisLocked returns false, the lock is hidden and the
		// collider is enabled.
		for (int i=0; i < locationsArray.Length; i++) {
			if(!Singleton<GameController>.Instance.getisLocked(i+1)){
				locationsArray[i].collider.enabled = true;
				locationsArray[i].GetComponent<ItemClick>().hideLock();
				
			}else{
			
				locationsArray[i].GetComponent<ItemClick>().showLock();
			}
		}
	}
	
	public void LocationClicked(int locNumb)
	{
		Debug.Log ("DFSDF "+locNumb);
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
		
		// For tracks 3 and 4, a tap is a purchase attempt when getisLocked reports true for that
		// track. With too little cash, the tap does nothing at all.
		if (locNumb == 3 && Singleton<GameController>.Instance.getisLocked(3)) {
			// Buy Track
			if (totalCash >= 5000) {
				// Have cash to buy
				totalCash = totalCash - 5000;
				
				PlayerPrefs.SetInt("user_cash", totalCash);
				PlayerPrefs.SetInt("track_locked3", 1);
				// Array slot 2 holds track 3 and slot 3 holds track 4, one less than the track
				// number.
				locationsArray[2].GetComponent<ItemClick>().hideLock();
				
				points.text = totalCash +"";
			}
		} else if (locNumb == 4 && Singleton<GameController>.Instance.getisLocked(4)) {
			// Buy Track
			if (totalCash >= 8000) {
				// Have cash to buy
				totalCash = totalCash - 8000;
				
				PlayerPrefs.SetInt("user_cash", totalCash);
				PlayerPrefs.SetInt("track_locked4", 1);
				locationsArray[3].GetComponent<ItemClick>().hideLock();
				
				points.text = totalCash +"";
			}
		} else {
			// Open Mode 1 / Mode 2 selection popup
			Singleton<GameController>.Instance.selectedStage = locNumb;
			location.SetActive (true);
		}

	}
	private void DoFade (){
	
	}
	public void changeScene(){
		Time.timeScale = 1;
		Application.LoadLevel ("Level_Sellection");
	
	
	}
	IEnumerator waitforSound(int id)
	{
		
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
		
		yield return new WaitForSeconds (0.2f);
		
		// 1=level button pressed pressed
		if (id == 1) {
			changeScene();
		} else if (id == 2) {
			// Back pressed
			Application.LoadLevel("MainMenu");
		} else if (id == 3) {
			// Mode back pressed
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
		}
	}
	
	public void ModeBackPressed()
	{
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
	
		location.SetActive (false);
	}
	
	public void BackPressed()
	{
		Application.LoadLevel ("MainMenu");
	}
	
	public void Mode1Pressed()
	{
		Singleton<GameController>.Instance.SetGameMode (1);
		changeScene ();
	}
	
	public void Mode2Pressed()
	{
		Singleton<GameController>.Instance.SetGameMode (2);
		changeScene ();
	}

	void Update () {
		
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			
			Application.LoadLevel("MainMenu");
			Resources.UnloadUnusedAssets();
			// These run after LoadLevel, which in this Unity API only switches scenes at the end
			// of the frame.
			totalCash = PlayerPrefs.GetInt("user_cash", 0);
			points.text = totalCash +"";
			
		}
		
	}
	
}
