// Stand-in for the Unity engine's animation, sound and looks, plain: clips are names, sounds are
// log lines, and materials, sprites and particles keep what the scripts set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object { }

	public class AnimationState : Object
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	/// <summary>No skinning and no time line: one clip plays, the queued ones wait behind it.</summary>
	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		internal readonly List<string> queued = new List<string>();

		/// <summary>Null when there is no such clip.</summary>
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName }; }

		public bool Play(string animation)
		{
			if (this[animation] == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			queued.Clear();
			Debug.Log(name + " plays " + animation);
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) { Play(animation); }

		public void PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
		{
			if (playing == null || queue == QueueMode.PlayNow) Play(animation);
			else queued.Add(animation);
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	/// <summary>Playing writes the clip's name to the log.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public float panLevel = 1;
		public float spread;
		public float maxDistance = 500;

		public void Play() { Debug.Log("Sound: " + clip); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { Debug.Log("Sound: " + clip); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				return Host.live.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float startSize = 1;
	}

	public class Sprite : Object { }
}
