// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components, transforms,
// renderers, colliders, texts, textures, fonts and audio. Nothing is drawn or heard: what the scripts set is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Clones the object with its children and components (fields copied); returns the clone or the clone's matching component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			// Fields are copied as they stand, so a reference to another part of the same prefab
			// still points at the original, and the clone keeps the plain name. Unity remaps such
			// references to the clone and adds "(Clone)" to the name.
			GameObject copy = source.Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (component == null) return copy;
			return copy.components[source.components.IndexOf(component)];
		}

		public static void Destroy(Object o) { Engine.doomed.Add(o); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			copy.components.Clear();
			foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
			copy.transform = (Transform)copy.components[0];
			foreach (Transform child in transform.children) child.gameObject.Clone().transform.Attach(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public string tag { get { return gameObject.tag; } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			if (copy is Transform t) { t.children = new List<Transform>(); t.parentTransform = null; }
			if (copy is Renderer r) r.material = new Material { color = r.material.color, mainTexture = r.material.mainTexture };
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float time) { Engine.Schedule(this, method, time, 0); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Engine.Schedule(this, method, time, repeatRate); }
	}

	// Children follow their parent's position; the parent's rotation and scale are not passed on.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 keep = position; Attach(value); position = keep; }
		}

		internal void Attach(Transform newParent)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public void Translate(Vector3 v) { position = position + rotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	// Its bounds are its size, scaled by the object's scale, around the object's position.
	public class Renderer : Component
	{
		public Vector3 size;
		public Material material = new Material();

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(size.x * System.Math.Abs(s.x), size.y * System.Math.Abs(s.y), size.z * System.Math.Abs(s.z)));
			}
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
	}

	public class Collider : Component { }

	public class Collision { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	// Its rect is the pixel inset, placed from the object's position in screen fractions (y up).
	public class GUITexture : Behaviour
	{
		public Color color;
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Vector3 at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { oneShots.Add(c); }
	}
}
