// Stand-in for NGUI's UISprite: it keeps the sprite name and the fill amount (clamped to 0..1,
// as NGUI does) so that code and tests can read them. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName = "";

	float mFillAmount = 1f;

	public float fillAmount {
		get { return mFillAmount; }
		set {
			if (value < 0f) value = 0f;
			else if (value > 1f) value = 1f;
			mFillAmount = value;
		}
	}

	// Sizes the widget to its sprite in NGUI; there is no sprite to measure here.
	public void MakePixelPerfect () {
	}
}
