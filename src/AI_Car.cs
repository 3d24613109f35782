using UnityEngine;

/// <summary>
/// A traffic car, tagged AI_car. A rocket hit sends try_animations: the car blows up and is removed.
/// </summary>
public class AI_Car : MonoBehaviour {
	public void try_animations (Vector3 hit_position) {
		print ("Car blown up at " + hit_position);
		Destroy (gameObject);
	}
}
