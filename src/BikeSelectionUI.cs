/*
 * Drives a bike-picking screen: the arrow buttons step an index through the bikes. Each step shows
 * that bike's spec object, sets three sliders from the index, and shows either buy or select
 * depending on a per-bike PlayerPrefs flag. Buying deducts the price from the stored user_cash,
 * and Update then counts the cash label down to the new balance. Play copies the index to the
 * GameController singleton and loads the next scene after a 0.2 s wait for the click sound.
 */
using UnityEngine;
using System.Collections;

public class BikeSelectionUI : MonoBehaviour {
	public GameObject[] specs;
	public GameObject Garage;
	public GameObject GUI;
	public GameObject Loading_Screen;
	
	public UILabel price;
	public UILabel totalPointsLbl;
	
	public UISlider slider_TopSpeed;
	public UISlider slider_Handling;
	public UISlider slider_Brakes;
	
	private int totalPoints;
	private int totalPointsValue;
	
	public TweenAlpha tweener;
	
	public GameObject buyBtn;
	public GameObject selectBtn;
	
	private bool totalPointsTimer;
	public AudioClip clickClip;
	
	private int total_cash;
	
	/// <summary>
	/// Written on each arrow press and on Play; it is static, so every instance of this script
	/// shares the one value.
	/// </summary>
	public static int bikeSelected;



	private GameObject ads_obj;
	/// <summary>
	/// The arrows keep this between 1 and max_Bikes - 1 (1 to 4 with the default), and specs is
	/// indexed with it directly, so specs needs at least max_Bikes entries.
	/// </summary>
	private int bike_index = 1;
	private int max_Bikes = 5;
	
	void Start () {
		ads_obj = GameObject.FindGameObjectWithTag ("ad_manager");
		Time.timeScale = 1;
		bike_index = 1;
		
		if (Constants.isMusicOn()) {
			audio.Play ();
		}
		
		// A car_locked value of 1 means owned, so bikes 1 and 2 are marked owned on every start
		// and only bikes 3 and 4 can show a price.
		PlayerPrefs.SetInt("car_locked1", 1);
		PlayerPrefs.SetInt("car_locked2", 1);
		
		total_cash = PlayerPrefs.GetInt("user_cash", 0);
		
		totalPointsLbl.text = total_cash + "";
		
		ShowBuyBtns ();
		ShowSpecsAtCurrentIndex ();
		Invoke ("faderOut", 0.2f);
	}
	
	void faderOut()
	{
		tweener.enabled = true;
		tweener.Play (true);
	}

	void showInterstitial() {
		if (ads_obj != null) {
				ads_obj.SendMessage("ShowInterstitial");
			}
	}
	
	void HideAllSpecs()
	{
		for (int i=0; i<specs.Length; i++) {
			
			specs[i].SetActive(false);
			
			slider_TopSpeed.value = 0;
			slider_Handling.value = 0;
			slider_Brakes.value = 0;
		}
	}
	
	void ShowSpecsAtCurrentIndex()
	{
		HideAllSpecs ();
		specs[bike_index].SetActive (true);
		

		
		// Example: index 3 gives 0.3, about 0.13 and about 0.17, so a higher index always fills
		// every bar further.
		slider_TopSpeed.value = bike_index/10f;
		slider_Handling.value = bike_index/23f;
		slider_Brakes.value = bike_index/18f;
	}
	
	public void LeftPressed()
	{
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
		
		bike_index--;

		// Stepping left from 1 reaches 0, which wraps to 4 with max_Bikes at 5, so index 0 is
		// never shown.
		if(bike_index <= 0){
			bike_index=max_Bikes-1;
		}
		bikeSelected = bike_index;
		ShowSpecsAtCurrentIndex ();
		ShowBuyBtns ();
	}
	
	public void RightPressed()
	{                                            
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
		
		bike_index++;
		// Stepping right from 4 wraps back to 1.
		if(bike_index >= max_Bikes){
			bike_index=1;
		}
		bikeSelected = bike_index;
		ShowSpecsAtCurrentIndex ();
		ShowBuyBtns ();
	}
	
	public void BuyPressed()
	{
		int cost = GetCurrentBikePrice ();
		
		// Reread from PlayerPrefs so the check uses the stored balance, not the field that Update
		// may still be counting down.
		total_cash = PlayerPrefs.GetInt("user_cash", 0);
		
		// Example: with 3000 cash, bike 3 at 5000 gives -2000 and nothing happens; with 6000 cash
		// it leaves 1000.
		if (total_cash - cost >= 0) {
			// Have enough to buy
			if (Constants.isSoundOn()) {
				audio.PlayOneShot(clickClip);
			}
			
			PlayerPrefs.SetInt("car_locked"+bike_index, 1);
			PlayerPrefs.SetInt("user_cash", total_cash - cost);
			// This is only the target: total_cash still holds the old balance, so Update animates
			// the label from there.
			totalPointsValue = total_cash - cost;
			totalPointsTimer = true;
			
			buyBtn.SetActive(false);
			selectBtn.SetActive(true);
		} else {
			// Not enough
		}
	}
	
	public void ShowBuyBtns()
	{
		bool locked = true;
		
		// A missing key reads as 0, so a bike that was never bought or forced open counts as
		// locked.
		if (PlayerPrefs.GetInt("car_locked"+bike_index, 0) == 1) {
			// Unlocked already
			locked = false;
		}
		
		if (locked) {
			// Locked
			buyBtn.SetActive(true);
			selectBtn.SetActive(false);
			
			price.enabled = true;
			price.text = GetCurrentBikePrice()+"";
		} else {
			// Unlocked already
			buyBtn.SetActive(false);
			selectBtn.SetActive(true);
			
			price.enabled = false;
		}
	}
	
	public int GetCurrentBikePrice()
	{
		int price = 0;
		
		switch (bike_index) {
		case 0:
			price = 0;
			break;
		case 1:
			price = 0;
			break;
		case 2:
			price = 2500;
			break;
		case 3:
			price = 5000;
			break;
		case 4:
			price = 10000;
			break;
		case 5:
			price =25000;
			break;
		case 6:
			price =40000;
			break;
		}
		
		return price;
	}
	
	public void PlayPressed()
	{
		bikeSelected = bike_index;
		Singleton<GameController>.Instance.bikeSelected = bikeSelected; 
		dofade ();
		StartCoroutine (waitforSound (1));
		// These are swapped at once, while waitforSound is still in its 0.2 s wait before the
		// scene load.
		Garage.SetActive (false);
		GUI.SetActive (false);
		Loading_Screen.SetActive (true);
		// The interstitial is requested 0.1 s after the click, before the 0.2 s sound-delayed load
		// destroys this object.
		Invoke ("showInterstitial", 0.1f);
	}
	
	public void BackPressed()
	{
		StartCoroutine (waitforSound (2));
	}
	
	/// <summary>
	/// Plays the click and waits 0.2 s so it can be heard, then id 1 loads level2 and id 2 loads
	/// Level_Sellection; any other id only plays the sound.
	/// </summary>
	IEnumerator waitforSound(int id)
		{
		if (Constants.isSoundOn()) {
			audio.PlayOneShot(clickClip);
		}
		
		yield return new WaitForSeconds (0.2f);
		
		// 1=play pressed & 2=back pressed
		if (id == 1) {
			Application.LoadLevel("level2");
			Resources.UnloadUnusedAssets();
				} else if (id == 2) {
				Application.LoadLevel("Level_Sellection");
			Resources.UnloadUnusedAssets();
				
		}
	}
	
	void dofade(){
		
	}

	public void HomePressed(){
	dofade ();
		StartCoroutine (waitforSound (2));
	}
	
	void Update()
	{
		if (totalPointsTimer) {
			if (total_cash > totalPointsValue) {
				// Moves toward the target by at most 3000 per second. For example, a 0.02 s frame
				// lowers 6000 to 5940. The check above only handles counting down, which matches
				// what a purchase does.
				total_cash = Mathf.FloorToInt (Mathf.MoveTowards (total_cash, totalPointsValue, Time.deltaTime*3000));
				totalPointsLbl.text = total_cash + "";
			} else {
				totalPointsTimer = false;
			}
		}
	}
}
