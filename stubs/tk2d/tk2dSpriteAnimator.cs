// Stand-in for 2D Toolkit's tk2dSpriteAnimator: Play(name) and SetFrame(n) only keep the clip name
// and the frame so that code and tests can read them. No frames are played and nothing is drawn.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour {
	public string CurrentClipName { get; private set; }
	public int CurrentFrame { get; private set; }

	public void Play (string name) {
		CurrentClipName = name;
		CurrentFrame = 0;
	}

	public void SetFrame (int frame) {
		CurrentFrame = frame;
	}
}
