// Stand-in for NGUI's UISpriteAnimation: the scripts only switch it on and off (enabled), which
// is kept by the engine's Behaviour. No frames are played and nothing is drawn.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour {
}
