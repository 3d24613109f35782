/*
 * Handles the exit dialog's buttons. Yes quits the application, No returns from the exit menu to
 * the main menu, and the remaining buttons open fixed store pages through Application.OpenURL.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {
	private GameObject ads_obj; 
	public GameObject mainMenu;
	public GameObject exitMenu;
	
	void Awake(){
		ads_obj=GameObject.FindGameObjectWithTag("ad_manager");
	}
	void OnEnable(){
	}		
	public void YesPressed(){
		Application.Quit();
	}	
	public void NoPressed()
	{
		// The main menu is activated before the exit menu is hidden.
		mainMenu.SetActive(true);
		exitMenu.SetActive(false);
	}	
	public void MoreGamesPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}	 
	public void RateUsPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.need.for.motoracer");
	}
	public void Game1Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.one");
	} 
	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.two");
	} 
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game.three");
	}
}
