// Stand-in for Unity's built-in components as the scripts use them: they keep their values and
// record what was played. No audio device, renderer, particles or physics beyond a unit-mass push.
namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		/// <summary>The clip played last, by Play or PlayOneShot.</summary>
		public AudioClip played;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; played = clip; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { played = clip; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float aspect;
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }
		/// <summary>The name of the clip played last; null for the default clip.</summary>
		public string played;
		public void Play() { isPlaying = true; played = null; }
		public void Play(string animation) { isPlaying = true; played = animation; }
	}

	public class GUITexture : Behaviour { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		// A force over this frame on a unit mass.
		public void AddForce(float x, float y, float z) { velocity = velocity + new Vector3(x, y, z) * Time.deltaTime; }
		public void AddRelativeForce(float x, float y, float z) { velocity = velocity + transform.Rotate(new Vector3(x, y, z)) * Time.deltaTime; }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }
	public class MeshRenderer : Behaviour { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public class ParticleSystem : Component
	{
		public bool loop = true;
		public bool enableEmission = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}
}
