using UnityEngine;

public class Front_Speed_Check : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Only the player entering this trigger makes the parent speed up.
	/// </summary>
	void OnTriggerEnter(Collider hit){
		
		
		if(hit.collider.tag == "Player"){
			
			
			SendMessageUpwards("MoveFast",SendMessageOptions.DontRequireReceiver);
			}
		
		
		}
	 
	
	
	/// <summary>
	/// Not called in this class; disables this trigger so it stops firing.
	/// </summary>
	void Disable_Colliders(){
		
		
		gameObject.GetComponent<BoxCollider>().enabled = false ;
			
		
		}
}
