// Stand-in for the Unity engine (not Unity's code): the objects and components that the scripts
// of src/ use, with only the members they call. Engine.cs plays them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>A destroyed object compares equal to null, as in Unity.</summary>
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Object o ? this == o : other is null && destroyed;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		/// <summary>Takes effect at the frame's end.</summary>
		public static void Destroy (Object obj) {
			Engine.destroying.Add(obj);
		}

		/// <summary>
		/// Copies original's GameObject with copies of its components into the scene. Fields of the
		/// copies that pointed at the original's GameObject or components point at the copy's.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = (GameObject)source.MemberwiseClone();
			copy.name = source.name + "(Clone)";
			copy.components = new List<Component>();
			var copies = new Dictionary<Object, Object> { [source] = copy };
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copies[component] = clone;
				copy.components.Add(clone);
			}
			foreach (var clone in copy.components)
				foreach (var field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (field.GetValue(clone) is Object value && copies.TryGetValue(value, out var mapped))
						field.SetValue(clone, mapped);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.scene.Add(copy);
			return (T)copies[original];
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object is part of the scene being played.</summary>
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Calls the method of that name on every enabled script of this object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
				Engine.Call(behaviour, methodName, value);
		}

		/// <summary>The active objects of the scene with that tag, in scene order.</summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine_Auto (System.Collections.IEnumerator routine) {
			Engine.Run(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
	}

	public class Rigidbody : Component {
		/// <summary>Each physics step moves the object by velocity times the scaled step.</summary>
		public Vector3 velocity;

		public void MoveRotation (Quaternion rot) {
			transform.rotation = rot;
		}
	}

	public class Collider : Component {
	}

	public class WheelCollider : Collider {
		/// <summary>Host call: what the wheel rests on, null in the air.</summary>
		public Collider ground;

		public bool GetGroundHit (out WheelHit hit) {
			hit = new WheelHit { collider = ground };
			return ground != null;
		}
	}

	public struct WheelHit {
		public Collider collider;
	}

	public class Collision {
		/// <summary>Host call: a collision with other, handed on by SendMessage.</summary>
		public Collision (GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public class AudioClip : Object {
	}

	/// <summary>The stand-in's speaker: each sound played writes one line.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			Engine.Print("sound", clip?.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Engine.Print("sound", clip?.name + " at " + position);
		}
	}

	public class ParticleSystem : Component {
		public float emissionRate;
	}

	public class GUISkin : Object {
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}
}
