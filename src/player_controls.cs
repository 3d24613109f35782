using UnityEngine;

/// <summary>
/// The player's bike, ridden forward on z. The HUD's Accelerate and Brake buttons make the speed
/// climb towards Top_Speed or fall towards 0; Fire launches a rocket when none is flying.
/// </summary>
public class player_controls : MonoBehaviour {
	public float player_speed;
	public float Top_Speed = 100;
	public float Acceleration = 10;
	public GameObject Rocket;
	private bool accelerating;

	void Update () {
		player_speed = Mathf.MoveTowards (player_speed, accelerating ? Top_Speed : 0, Acceleration * Time.deltaTime);
		transform.position += new Vector3 (0, 0, player_speed * Time.deltaTime);
	}

	public void Accelerate () {
		accelerating = true;
	}

	public void Brake () {
		accelerating = false;
	}

	public void Fire () {
		if (!rocket.rocket_exist) {
			Instantiate (Rocket, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Sent at game over: the bike stops.
	/// </summary>
	public void Change_Win () {
		accelerating = false;
		player_speed = 0;
	}

	public void PlayWinAnimation () {
		animation.Play ("Win");
	}
}
