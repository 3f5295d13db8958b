// Stand-in for Unity's animation and audio: Animation, AnimationClip, AnimationState, AnimationCurve,
// Keyframe, WrapMode, AudioSource and AudioClip. Nothing is drawn or heard: what plays is logged,
// and a clip's length is set where the scene lays it out.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4 }

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public WrapMode wrapMode;

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

		public void Play(string animation)
		{
			playing = animation;
			Debug.Log(gameObject.name + " plays " + animation);
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log(gameObject.name + " plays " + clip.name); }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	// Keys have flat tangents, so the curve eases between each pair of keys.
	public class AnimationCurve
	{
		List<Keyframe> keys;
		public WrapMode preWrapMode, postWrapMode;

		public AnimationCurve(params Keyframe[] keys) { this.keys = new List<Keyframe>(keys); }

		public void RemoveKey(int index) { keys.RemoveAt(index); }

		public float Evaluate(float time)
		{
			float start = keys[0].time, length = keys[keys.Count - 1].time - start, t = time - start;
			WrapMode mode = t < 0 ? preWrapMode : postWrapMode;
			if (mode == WrapMode.PingPong) t = length - Math.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
			t = Math.Clamp(t, 0, length) + start;
			for (int i = 1; i < keys.Count; i++)
				if (t <= keys[i].time)
				{
					float s = (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * s * s * (3 - 2 * s);
				}
			return keys[0].value;
		}
	}
}
