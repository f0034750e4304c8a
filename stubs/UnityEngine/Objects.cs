// Stand-in for the Unity engine (UnityEngine): game objects, their components and transforms, and
// copies of prefabs. A plain replacement of the parts the game's scripts call; no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		/// <summary>
		/// Copies the GameObject with its children and components; public fields of the copies that
		/// point inside the copied hierarchy point at the copies. The copy is a root at position.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = copyTree(source, null, copies);
			foreach (KeyValuePair<object, object> pair in copies)
			{
				if (pair.Key is Component component && !(component is Transform))
				{
					// Only public fields are carried over. Unity also copies private fields marked
					// SerializeField.
					foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						field.SetValue(pair.Value, remap(field.GetValue(component), copies));
					}
				}
			}
			copy.name = source.name + "(Clone)";
			// The rotation argument is ignored here, unlike Unity, which applies it.
			copy.transform.position = position;
			return copy;
		}

		static GameObject copyTree(GameObject source, Transform parent, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copies[component] = copy.add((Component)Activator.CreateInstance(component.GetType()));
				}
			}
			foreach (Transform child in source.transform)
			{
				copyTree(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		static object remap(object value, Dictionary<object, object> copies)
		{
			if (value is Array array)
			{
				Array result = (Array)array.Clone();
				for (int i = 0; i < result.Length; i++)
				{
					result.SetValue(remap(array.GetValue(i), copies), i);
				}
				return result;
			}
			return value != null && copies.TryGetValue(value, out object copy) ? copy : value;
		}

		/// <summary>The object and all below it leave the scene: no more updates.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is accepted, and it goes at once. Unity also destroys components
			// and delays destruction to the end of the current frame.
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			gameObject.SetActive(false);
			Engine.remove(gameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.startCoroutine(routine);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = add(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() => add(new T());

		internal T add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T match)
				{
					found.Add(match);
				}
			}
			return found.ToArray();
		}

		/// <summary>The first component of type T or of a subclass of it.</summary>
		public T GetComponent<T>()
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : default;
		}
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition;

		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = world;
			}
		}

		Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		/// <summary>World position: the parent's position plus the parent's scale times the local one.</summary>
		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parentTransform.lossyScale, offset = value - parentTransform.position;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
	}
}
