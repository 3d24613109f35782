using UnityEngine;

public class Detect_Car : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider hit){
		
		// Only traffic cars trigger a lane change; any receiver up the parent chain may handle it.
		if(hit.collider.tag == "AI_car"){
			
			// DontRequireReceiver keeps this silent when no parent has Lane_Move.
			SendMessageUpwards("Lane_Move",SendMessageOptions.DontRequireReceiver);
			
			
			}
		
		
		}
}
