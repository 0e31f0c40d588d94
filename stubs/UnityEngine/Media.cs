// Stand-in for the Unity engine API (Unity cannot run here): animations, animators, sounds and
// placeholder art. Nothing is drawn or heard: clips and textures are blank placeholders with a name
// (and a length for clips), and an AudioSource only records what it played.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class AnimationClip : Object
	{
		public float length = 1; // host's side: Unity reads it from the clip's keys
	}

	public class AudioClip : Object
	{
		public float length = 1; // host's side: Unity reads it from the clip's samples
	}

	public class AnimationState
	{
		public int layer;
		public WrapMode wrapMode;
		internal float length = 1, start;
		internal bool playing;

		// Loop and ClampForever play until stopped; other modes until the length has passed.
		internal bool Running => playing && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.ClampForever || Time.time - start < length);

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<string, float> lengths = new Dictionary<string, float>();

		/// <summary>The state of that name, made on first use with the length of the clip added under it, else 1 s.</summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state
			: states[name] = new AnimationState { length = lengths.TryGetValue(name, out float length) ? length : 1 };

		/// <summary>Host's side: the states playing now.</summary>
		public IEnumerable<string> Playing => states.Where(s => s.Value.Running).Select(s => s.Key);

		public void AddClip(AnimationClip clip, string newName) => lengths[newName] = clip.length;

		public void Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		/// <summary>Stops the others (of its layer, or all); a state already playing is not rewound.</summary>
		public void Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			foreach (var other in states.Values)
				if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer))
					other.playing = false;
			if (state.Running)
				return;
			state.playing = true;
			state.start = Time.time;
		}

		public bool IsPlaying(string name) => states.TryGetValue(name, out var state) && state.Running;

		public void Stop(string name)
		{
			if (states.TryGetValue(name, out var state))
				state.playing = false;
		}

		internal override Component Clone(GameObject to)
		{
			var copy = (Animation)base.Clone(to);
			copy.states = states.ToDictionary(s => s.Key, s => s.Value.Copy());
			copy.lengths = new Dictionary<string, float>(lengths);
			return copy;
		}
	}

	/// <summary>Keeps the bools and triggers that scripts set; there is no state machine (controllers are art).</summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>(); // host's side
		public HashSet<string> triggers = new HashSet<string>(); // host's side: triggers set

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

		public void SetTrigger(string name) => triggers.Add(name);

		internal override Component Clone(GameObject to)
		{
			var copy = (Animator)base.Clone(to);
			copy.bools = new Dictionary<string, bool>(bools);
			copy.triggers = new HashSet<string>(triggers);
			return copy;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float minDistance = 1;
		public bool loop;

		public void Play() => PlayOneShot(clip);

		/// <summary>Records the clip's name in Host.Sounds; there is no sound device.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Host.Sounds.Add(clip?.name);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}
}
