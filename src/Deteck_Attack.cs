using UnityEngine;
 

public class Deteck_Attack : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 
	
	/// <summary>
	/// Runs only when reached by a message, since the method is private and nothing here calls it.
	/// </summary>
	void I_AM_Hit(){
		
		animation.Play("Hit");
		
	}
}
