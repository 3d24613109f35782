/*
 * Measures how far the player is ahead of or behind a rival along z, shows that gap on a label and
 * decides win or loss from it. Update computes Distance as player z minus rival z. On levels up to
 * 5 the rival is the Enemy passed in through Get_GO. On higher levels it is the last entry of
 * Bikes_Position, which LateUpdate refreshes and sorts after Update has read it. Show_Distance
 * then colours the label and starts delayed win or loss coroutines, which freeze time and open the
 * end screens.
 */
using UnityEngine;
using System.Collections;

public class Find_Distance : MonoBehaviour {
	
	public GameObject Player ;
	public GameObject Enemy;
	public GameObject Enemy_Manage ;
	public GameObject Player_Die ;
	public GameObject Game_Won ;
	public GameObject Distance_Ticker ;
	public float Distance_To_Beat_Enim ;
	public float To_Beat_player ;
	public UILabel Print_Distance ;
	public UILabel Distance_Ticker_Label ;
	
	private float Player_Axis ;
	private float Enemy_Axis ;
	private float Distance ;
	
	
	public int Level_Is ;
	
	public int Died_Bikers;
	
	public GameObject[] All_Bikers ;
	
	public float[] Bikes_Position ;
	
	public bool Is_Empty ;
	
	public GameObject Beaten_Player_With_Distance ;
	
	private bool Is_Won ;
	
	private bool Is_Losing ;
	// Use this for initialization
	void Start () {
		
		
		All_Bikers = GameObject.FindGameObjectsWithTag("Enemy");
		
		// Read once; values above 5 switch to multi-rival tracking.
		Level_Is = Level_Sellection.Sellected_Level ;
		
		Bikes_Position = new float[All_Bikers.Length] ;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		Player_Axis = Player.transform.localPosition.z;
		
		if(Level_Is > 5){
			
			// After the ascending sort, the last slot is the largest stored z. For example, {40,
			// 95, 70} sorts to {40, 70, 95}, giving 95.
			Enemy_Axis = Bikes_Position[Bikes_Position.Length - 1];
			
			}else{
		
		
				if(Enemy != null)
					{
						Enemy_Axis = Enemy.transform.localPosition.z;
						}
				
					}
		
		// A positive value means the player leads. For example, player 120 and rival 95 give 25.
		Distance = Player_Axis - Enemy_Axis ;
		
		
		
		
		
		
		
		Show_Distance();
		

		}
	
	
	void LateUpdate(){
		
		
		if(Level_Is > 5){
			
			Check();
			
		
			System.Array.Sort(Bikes_Position);
			}
		
		}
	
	
	
	
	//Void for biker count;	
	
	void Check(){
		
		// Re-queried each frame; Bikes_Position grows when more bikers are tagged than at Start.
		All_Bikers =  GameObject.FindGameObjectsWithTag("Enemy") ;
		
		if(All_Bikers.Length > Bikes_Position.Length){
			// Resize keeps existing entries and adds zeroed slots.
			System.Array.Resize(ref Bikes_Position, All_Bikers.Length);
			}
		
		
		for(int i = 0 ; i < All_Bikers.Length ; i++){
			
			
			
		// Only bikers flagged Not_To_Use have their z copied into the array.
		if(All_Bikers[i].GetComponent<Enemy_Bike_AI>().Not_To_Use){
		
			if(	All_Bikers[i] != null){
				
				
				Bikes_Position[i] = All_Bikers[i].transform.position.z;
				}
				
				
			
			
			if(All_Bikers[i] == null){
				
				Is_Empty = true ;
				
				}else{
				 
					Is_Empty = false;
					}
				
				}
		
			}
		
		
		
		if(Level_Is > 5){
		
				// Win by elimination fires once, when no tagged rival remains.
				if(All_Bikers.Length <= 0 && !Is_Won){
			
						print("all bikers are destroyed");
			
										Game_Won_Player_By_Killing();
						}
			}
		
		}
	
	
	
	
	
	//function used for bikers distance
	
	public void Get_GO(GameObject go){
			Enemy = go ;
		}
	
	
	public void _Game_Over(){
			
			Time.timeScale = 0f ;
			Player.SendMessage("Change_Win");
			
			Player_Die.GetComponent<InGameGUI>().Game_Over();
		
			}
	
	public void Game_Won_Player(){
		
		Is_Won = true ;
		
		Player.SendMessage("PlayWinAnimation");
		
		Distance_Ticker_Label.text = "You Have beat your Opponent " + Distance_To_Beat_Enim + ".m" ;
		
		Distance_Ticker.SetActive(true);
		
		StartCoroutine(The_Game_Is_Won(4f));
		
		
		
		
		}
	
	public void Game_Won_Player_By_Killing(){
		
		Is_Won = true ;
		
		Player.SendMessage("PlayWinAnimation");
		
		Distance_Ticker_Label.text = "You Have Killed all your Opponents" ;
		
		Distance_Ticker.SetActive(true);
		
		StartCoroutine(The_Game_Is_Won(4f));
		
		
		
		
		}
	
	
	
	
	/// <summary>
	/// Only increments the counter; no other code here reads it.
	/// </summary>
	public void Death_Count(){
		
		Died_Bikers ++ ;
		
		
		
		}
	
	
	
	public void Show_Distance(){
		
		
		// Negative gaps show red as a magnitude, and the cast truncates toward zero: -12.7 shows
		// "12".
		if(Distance < 0){
			
			
			Print_Distance.color = Color.red;
			
			float d_Value = Distance ;
			
			d_Value *= -1;
			
			
			Print_Distance.text = "" + (int)d_Value ;
			
			}else if(Distance >= 0){
				
				Print_Distance.text = "" + (int)Distance ;
				Print_Distance.color = Color.green;
				
			
				}
		
		
		
		
		
		//Clacs;
		
		if(Distance < - To_Beat_player){
			
			
			// Started once when the player falls behind; catching up again cancels it.
			if(!Is_Losing){
				Is_Losing = true ;
				// Started by name so the StopCoroutine call with the same string can cancel it
				// during the 4 s wait.
				StartCoroutine("The_Game_Is_Over", 4f);
				Beaten_Player_With_Distance.SetActive(true);
				}
			
			
			}else{
				
				// Everything below this point runs only while the player is not past the losing
				// gap.
				if(Is_Losing){
					Is_Losing = false ;
					StopCoroutine("The_Game_Is_Over");
					Beaten_Player_With_Distance.SetActive(false);
					}
				
		
		
		// Applies to levels 4 and 5 only.
		if(Level_Is > 3 && Level_Is < 6){
			
			
			
			if(Distance > -60){
				
				
				Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance = true ;
				
				}
			
			
			// When the player is more than 60 behind and the rival has not started measuring, the
			// label shows a prompt instead of the number.
			if(Distance < -60 && !Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance){
				
				
				Print_Distance.text = "Chase the Biker " ;
				}
			
			
			}
		
		
		
		
		// Fires once, the first frame past the lead.
		if(Distance > Distance_To_Beat_Enim && !Is_Won){
			
			
			
			Game_Won_Player();
			}
		
		
		
		// When the player leads by 1 to 2 units, the rival's speed is set to the player's speed
		// plus 4.
		if(Distance >= 1 && Distance <= 2){
			
			
			
			if(Enemy != null){
				
				
				
				
				Enemy.GetComponent<Enemy_Bike_AI>().Enim_Racing_Speed = Player.GetComponent<player_controls>().player_speed + 4;
				
				}
			}
		
		
		
				
				
				
			}
		
		}
	
	
	
	 IEnumerator The_Game_Is_Won(float sec){
		
		
		
		// The wait counts scaled time; time is then frozen before the won screen is shown.
		yield return new WaitForSeconds(sec);
		
		Time.timeScale = 0f;
		
		Game_Won.GetComponent<Game_Won>().Show();
		
		}
	
	IEnumerator The_Game_Is_Over(float sec){
		
		yield return new WaitForSeconds(sec);
		
		_Game_Over();
		
		Beaten_Player_With_Distance.SetActive(false);
		
		
		}
	
	
	
	}
