// A stand-in for the Unity engine (not the real one): objects, components and the scene they live in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;

		public static implicit operator bool (Object obj) => obj != null && !obj.destroyed;

		/// <summary>
		/// The stub marks the object gone at once, so it tests false straight away; Unity waits
		/// until the end of the frame to destroy it.
		/// </summary>
		public static void Destroy (Object obj) { obj.destroyed = true; }

		// Clones a GameObject with its components and their field values, and puts it in the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject (from.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
				clone.components.Add (c.CloneTo (clone));
			Scene.Enter (clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public AudioSource audio => components.OfType<AudioSource> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.audio;
		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Component CloneTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public bool started;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public void Rotate (float x, float y, float z)
		{
			rotation.x += x;
			rotation.y += y;
			rotation.z += z;
		}

		/// <summary>
		/// The stub ignores relativeTo, unlike Unity, which rotates in world or local axes.
		/// </summary>
		public void Rotate (float x, float y, float z, Space relativeTo) { Rotate (x, y, z); }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Collider : Component
	{
	}

	// Blank placeholder art.
	public class Texture2D : Object
	{
	}
}
