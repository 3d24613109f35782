/*
 * Spins the object about its local x axis by speed degrees each frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

public float speed = 6;

	void Start () 
	{
	
	}

	void Update () 
	{
		transform.Rotate (speed,0,0);
	}
}
