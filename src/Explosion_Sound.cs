using UnityEngine;

/// <summary>
/// On the main camera: a rocket hit sends play_explosion_sound.
/// </summary>
public class Explosion_Sound : MonoBehaviour {
	public AudioClip Explosion_Clip;

	public void play_explosion_sound () {
		if (Constants.isSoundOn ()) {
			audio.PlayOneShot (Explosion_Clip);
		}
	}
}
