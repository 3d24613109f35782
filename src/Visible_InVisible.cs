/*
 * Prints a console message when any camera starts or stops seeing this object's renderer.
 */
using UnityEngine;

public class Visible_InVisible : MonoBehaviour {

	void Start () {
	

	}
	
	void Update () {
	
	}

	void OnBecameVisible() {

		print ("Visible");
	}
	
	void OnBecameInvisible() {
		
		print ("In_Visible");
	}


}
