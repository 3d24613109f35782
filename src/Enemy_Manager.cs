using UnityEngine;

/// <summary>
/// Spawns rival bikes ahead of a given position, at most one per Spawn_Delay seconds.
/// </summary>
public class Enemy_Manager : MonoBehaviour {
	
	public GameObject _New__Enemy ;
	private float Last_Spawn_Time ;
	float Spawn_Delay = 3f ;
	
	
	
	// Use this for initialization
	
	void Start () {
	
		Last_Spawn_Time = Time.time;
		
		
		// Freezes the game at start; something else must restore timeScale before play begins.
		Time.timeScale = 0f;
		
		
		
	}
	 
	// Update is called once per frame
	void Update () {
	
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Spawns 150 units ahead; a call within 3 s of the last spawn or of Start is ignored.
	/// </summary>
	public void New_Enemy(Vector3 enim_position){
		
		print("new enemy should come");
		
		// Integer range 0..19 with exclusive max, so the x offset is 0 to 19, never 20.
		int Line = Random.Range(0,20);
			
			if(Time.time > Last_Spawn_Time + Spawn_Delay){
				
					Instantiate(_New__Enemy,new Vector3(enim_position.x + Line,enim_position.y,enim_position.z + 150 ),Quaternion.identity) ;
			 
			
				
				Last_Spawn_Time = Time.time ;
		
				}
		}
	
	
	
	
	public void Send_New_Enemy(Vector3 enim_position){
		
		print("new enemy should come");
		
		int Line = Random.Range(0,20);
			
			if(Time.time > Last_Spawn_Time + Spawn_Delay){
				
					// Same as New_Enemy but 200 units ahead, and it shares the same cooldown
					// timer.
					Instantiate(_New__Enemy,new Vector3(enim_position.x + Line,enim_position.y,enim_position.z + 200 ),Quaternion.identity) ;
			 
			
				
				Last_Spawn_Time = Time.time ;
		
				}
		}
	
	}
