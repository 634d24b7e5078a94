// A plain stand-in for the Unity engine, which can't run here: only the members that src/ calls,
// written from their callers. Scene objects, components, transforms, the camera and raycasts.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		// False for null and for an object destroyed at the end of an earlier frame
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}
		// A copy in the scene, each component copied field by field and bound to the copy
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour) {
					((MonoBehaviour)clone).started = false;
				}
				copy.components.Add (clone);
			}
			return copy;
		}
		// Taken out of the scene at the end of the frame
		public static void Destroy (Object obj) {
			if (obj != null) {
				Engine.doomed.Add (obj);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true) {
		}
		// Prefabs stay outside the scene: never found, run or hit
		internal GameObject (string name, bool inScene) {
			this.name = name;
			transform.gameObject = this;
			if (inScene) {
				Engine.scene.Add (this);
			}
		}
		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}
		public static GameObject Find (string name) {
			foreach (GameObject o in Engine.scene) {
				if (o.name == name) {
					return o;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	// Engine messages are found by name, as the engine does
	public class MonoBehaviour : Component {
		internal bool started;

		internal void Call (string method) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (this, null);
			}
			catch (TargetInvocationException e) {
				System.Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	// Position is kept relative to the parent, so children move with it
	public class Transform : Component {
		private Vector3 local;
		private Transform up;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}
		public Transform parent {
			get { return up; }
			set {
				Vector3 p = position;
				up = value;
				position = p;
			}
		}
		public void Translate (float x, float y, float z) {
			position = position + new Vector3 (x, y, z);
		}
	}

	// Orthographic, looking along +z; pixels count from the bottom-left
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main {
			get {
				foreach (GameObject o in Engine.scene) {
					if (o.tag == "MainCamera" && o.GetComponent<Camera> () != null) {
						return o.GetComponent<Camera> ();
					}
				}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint (Vector3 v) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 p = transform.position;
			return new Vector3 (p.x + (v.x - Screen.width / 2f) * unit, p.y + (v.y - Screen.height / 2f) * unit, p.z + v.z);
		}
		public Ray ScreenPointToRay (Vector3 v) {
			return new Ray (ScreenToWorldPoint (new Vector3 (v.x, v.y, 0)), new Vector3 (0, 0, 1));
		}
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public class GUISkin : Object {
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public BoxCollider collider;
	}

	public static class Physics {
		// The nearest box in front of the ray's origin that holds its x and y
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			foreach (GameObject o in Engine.scene) {
				BoxCollider box = o.GetComponent<BoxCollider> ();
				Vector3 p = o.transform.position;
				if (box != null && p.z >= ray.origin.z
				    && System.Math.Abs (p.x - ray.origin.x) <= box.size.x / 2 && System.Math.Abs (p.y - ray.origin.y) <= box.size.y / 2
				    && (hit.collider == null || p.z < hit.collider.transform.position.z)) {
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float length = (float)System.Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			if (length <= maxDistanceDelta) {
				return target;
			}
			float k = maxDistanceDelta / length;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}
}
