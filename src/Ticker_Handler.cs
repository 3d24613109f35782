/*
 * Keeps a position tween reference and exposes a callback whose body is empty.
 */
using UnityEngine;

public class Ticker_Handler : MonoBehaviour {

	public TweenPosition Tweener1;
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Killer_Ticker_Finished() {


	}
}
