using UnityEngine;

/// <summary>
/// A rival bike. It gathers speed towards Enim_Racing_Speed and rides forward; its side sensors keep
/// the two flags, and it changes lane when its front sensor finds traffic ahead.
/// </summary>
public class Enemy_Bike_AI : MonoBehaviour {
	public bool _Car_Is_At_Left;
	public bool _Car_Is_At_Right;
	public bool Not_To_Use;
	public bool Now_Calculate_Distance;
	public float Enim_Racing_Speed = 30;
	public float Lane_Width = 5;
	public float Speed_Up = 10;
	public float Acceleration = 20;
	private float speed;

	void Update () {
		speed = Mathf.MoveTowards (speed, Enim_Racing_Speed, Acceleration * Time.deltaTime);
		transform.position += new Vector3 (0, 0, speed * Time.deltaTime);
	}

	/// <summary>
	/// Moves one lane to the left, or to the right when a car is at the left; stays when both are taken.
	/// </summary>
	void Lane_Move () {
		if (!_Car_Is_At_Left) {
			transform.position -= new Vector3 (Lane_Width, 0, 0);
		} else if (!_Car_Is_At_Right) {
			transform.position += new Vector3 (Lane_Width, 0, 0);
		}
	}

	void MoveFast () {
		Enim_Racing_Speed += Speed_Up;
	}
}
