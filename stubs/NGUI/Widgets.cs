// Stand-in for NGUI: the widgets and tweens that the game's scripts use, with those members only. Not NGUI itself.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
	public Color color;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class TweenAlpha : MonoBehaviour {
	public void Play (bool forward) {
		enabled = true;
	}
}

public class TweenPosition : MonoBehaviour {
}
