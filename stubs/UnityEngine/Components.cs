// Stand-in for the game engine (UnityEngine): sound, animation, renderers, lights and the camera.
// Nothing is drawn or heard: each keeps its state so that the scripts and the tests can read it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public float time;
		public bool isPlaying;
		/// <summary>The clips that PlayOneShot was given, oldest first.</summary>
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; time = 0f; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShots.Add(clip); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material materialField;

		public Material material {
			get { return materialField ?? (materialField = new Material()); }
			set { materialField = value; }
		}

		internal override void OnCloned () {
			if (materialField != null)
				materialField = new Material { mainTexture = materialField.mainTexture, color = materialField.color };
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class Light : Behaviour {
		public float intensity = 1f;
		public Color color = Color.white;
	}

	/// <summary>One fixed linear mapping: 100 pixels a unit, the camera's position at the middle of
	/// a 480 by 320 screen.</summary>
	public class Camera : Behaviour {
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 d = position - transform.position;
			return new Vector3(240f + d.x * 100f, 160f + d.y * 100f, d.z);
		}
	}

	public enum QueueMode { CompleteOthers, PlayNow }

	public class AnimationEvent {
		public float time;
		public string functionName;
		public string stringParameter;
	}

	public class AnimationClip : Object {
		public float length = 1f;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent (AnimationEvent evt) {
			events.Add(evt);
		}
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public int layer;
		public float time;
		public bool playing;

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Clips by name. A playing clip advances by the frame's time and its speed; an event that it
	/// passes is sent to this object; a clip stops at its end.
	/// </summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] {
			get { return states.FirstOrDefault(s => s.name == name); }
		}

		public bool isPlaying { get { return states.Any(s => s.playing); } }

		public bool IsPlaying (string name) {
			AnimationState state = this[name];
			return state != null && state.playing;
		}

		public void AddClip (AnimationClip clip, string newName) {
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip });
			if (this.clip == null)
				this.clip = clip;
		}

		public bool Play () {
			AnimationState state = states.FirstOrDefault(s => s.clip == clip);
			return state != null && Play(state.name);
		}

		public bool Play (string animation) {
			AnimationState state = this[animation];
			if (state == null) {
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states) {
				if (other.layer == state.layer)
					other.playing = false;
			}
			state.time = 0f;
			state.playing = true;
			return true;
		}

		/// <summary>No blending: a clip already playing goes on, another one starts.</summary>
		public void CrossFade (string animation) {
			if (!IsPlaying(animation))
				Play(animation);
		}

		public AnimationState PlayQueued (string animation, QueueMode queue) {
			Play(animation);
			return this[animation];
		}

		public void Stop () {
			foreach (AnimationState state in states) {
				state.playing = false;
				state.time = 0f;
			}
		}

		internal void Advance (float deltaTime) {
			foreach (AnimationState state in states.Where(s => s.playing).ToList()) {
				float from = state.time;
				state.time += deltaTime * state.speed;
				foreach (AnimationEvent evt in state.clip.events.ToList()) {
					if (evt.time >= from && evt.time < state.time)
						SendMessage(evt.functionName, evt);
				}
				if (state.time >= state.length) {
					state.playing = false;
					state.time = 0f;
				}
			}
		}

		internal override void OnCloned () {
			states = states.Select(s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed, layer = s.layer }).ToList();
		}
	}
}
