/*
 * Moves a rocket toward a point 150 units along z from where the player was, destroying it on
 * arrival, after 1.5 seconds, or on striking an AI car, which bumps the kill count.
 */
using System.Collections;
using UnityEngine;

public class rocket : MonoBehaviour {

    /// <summary>
    /// Shared flag set in Start and cleared on each destroy path.
    /// </summary>
    public static bool rocket_exist;

	private Transform player_trans;
	private Vector3 target;
	private bool time_up;
    
	void Awake( ){
		player_trans = GameObject.FindGameObjectWithTag("Player").transform;
		// The target is captured once, so later player movement never retargets it.
		target = new Vector3 (player_trans.position.x, player_trans.position.y, player_trans.position.z +150);
	}
    
	void Start () 
	{
		rocket_exist = true;
		transform.eulerAngles = new Vector3(90f, 0, 0);
		StartCoroutine ("count_time");
    }

	void Update () 
	{
		transform.position = Vector3.MoveTowards (transform.position, target, 150f * Time.deltaTime);

		if (transform.position == target) {
			rocket_exist = false;
			Destroy(this.gameObject);
		}
		if (time_up) {
			rocket_exist = false;
			Destroy(this.gameObject);
		}
    }

	void OnTriggerEnter (Collider other){
		if (other.CompareTag ("AI_car"))
		{
			InGameGUI.car_destroyed ++;
			rocket_exist = false;
		
			other.gameObject.SendMessage ("try_animations", other.gameObject.transform.position);

			Camera.main.SendMessage("play_explosion_sound");

			Destroy(this.gameObject);
		}		
	}

	IEnumerator count_time () 
	{
		yield return new WaitForSeconds(1.5f);
		time_up = true;
	}
}
