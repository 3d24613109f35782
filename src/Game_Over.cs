using UnityEngine;

public class Game_Over : MonoBehaviour {
	
	public GameObject Rocket_Die_Ticker ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Shows the death banner for a rocket hit; it does not stop the game.
	/// </summary>
	public void Die_With_Rocket(){
		
		
		print("it is died with rocket");
		
		
		Rocket_Die_Ticker.SetActive(true);
		
		}
	
}
