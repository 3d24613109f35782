/*
 * Keeps the parent bike's Enemy_Bike_AI._Car_Is_At_Left flag true while an object tagged AI_car is
 * inside this trigger, and clears it when that object leaves.
 */
using UnityEngine;

public class Detect_Left_Car : MonoBehaviour {
	
	public GameObject _Parent;
	// Use this for initialization
	void Start () {
		
		
		// Cached once, so this object must already be parented at Start.
		_Parent = gameObject.transform.parent.gameObject;
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider hit){
		
		if(hit.collider.tag == "AI_car"){
		
			
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left = true ;
		
		
		}
		
		
		}
	
	void OnTriggerExit(Collider hit){
		
		if(hit.collider.tag == "AI_car"){
		
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left = false ;
			
			
			}
		
		}
}
