// Stand-in for Unity's Transform, Animation, AudioSource, AudioClip, ParticleSystem, CharacterController,
// Collider, BoxCollider, Collision and Texture2D: their state, with no physics, rendering or sound output.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		/// <summary>Turns by degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>One clip plays at a time until it is stopped or another is played; no clip ends by itself.</summary>
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string animation) { playing = animation; }
		public void CrossFade(string animation) { playing = animation; }
		public void Stop(string name) { if (playing == name) playing = null; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>Every clip PlayOneShot played, for the host to see.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}

	public class Collider : Component { }

	public class BoxCollider : Collider { }

	/// <summary>Move moves the object as asked; it stands on the ground unless the host says otherwise.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded = true;
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
}
