/*
 * Records the z position of every object tagged Enemy once at Start and logs each one with its
 * index. Update then calls Distance_From_Bikes every frame, which loops over that recorded count.
 */
using UnityEngine;

public class Find_Distance_For_Multi_Player : MonoBehaviour {
	
	
	public GameObject[] Bikers ;
	
	int Biker_Count ;
	
	public float[] Positions ;
	
	// Use this for initialization
	void Start () {
		
		Bikers = GameObject.FindGameObjectsWithTag("Enemy");
		
		
		// The count is fixed here, so bikers tagged later are not included.
		Biker_Count = Bikers.Length ;
		
		Positions = new float[Biker_Count] ;
		
		
		for(int i = 0 ; i < Biker_Count ; i++){
			
			
			
			Positions[i] = Bikers[i].transform.position.z ;
			
			print("Here Is : Enemy[" + i + "]" + " Position Is: " + Positions[i]) ;
			}
		
		}
	
	// Update is called once per frame
	void Update () {
	
	 		
			Distance_From_Bikes();
	
	}
	
	
	public void Distance_From_Bikes(){
		
		
		for(int i = 0 ; i < Biker_Count ; i++){
			
			}
		
		}
	}
