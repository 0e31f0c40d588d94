// Stand-in for the Unity engine API (Unity cannot run here): objects, components, behaviours and
// transforms, with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // equality is by reference, as the base class has it
	public class Object
	{
		public string name;

		internal virtual bool Gone => false;

		// A destroyed object equals null and is false as a bool.
		public static implicit operator bool(Object o) => !(o is null) && !o.Gone;
		public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// Clones the object that original is, or is on, with its children and components (field values
		/// copied; fields that pointed into the original point into the clone), puts it in the scene
		/// and returns the clone's counterpart of original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Copy(source, source.name + "(Clone)", map);
			foreach (var component in map.Values.OfType<Component>())
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && map.TryGetValue(value, out var counterpart))
							field.SetValue(component, counterpart);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return map[original];
		}

		static GameObject Copy(GameObject source, string name, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = source.tag, active = source.active };
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			foreach (var component in source.components.Skip(1))
			{
				var copy = component.Clone(clone);
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (var child in source.transform.children)
			{
				Transform copy = Copy(child.gameObject, child.gameObject.name, map).transform;
				copy.parentTransform = clone.transform;
				clone.transform.children.Add(copy);
			}
			return clone;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);

		/// <summary>Removes the object obj after t game seconds (at once for 0); children go with their parent.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (t > 0)
				Host.Later(t, obj, () => Destroy(obj, 0));
			else
				((GameObject)obj).Remove();
		}
	}
#pragma warning restore CS0660, CS0661

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, destroyed;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object is in the scene, with a Transform.</summary>
		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>Adds first the components that the type's RequireComponent attributes name and this object lacks.</summary>
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>The active scene object of exactly that name, else null.</summary>
		public static GameObject Find(string name) => Host.Scene.FirstOrDefault(g => g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene.Where(g => g.tag == tag).ToArray();

		internal override bool Gone => destroyed;

		internal void Remove()
		{
			if (destroyed)
				return;
			destroyed = true;
			Host.objects.Remove(this);
			transform.parent?.children.Remove(transform);
			foreach (var child in transform.children.ToList())
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		internal override bool Gone => gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal virtual Component Clone(GameObject to)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = to;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>Scripts: the host sends them their messages (Awake, Start, Update, ...) by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone(GameObject to)
		{
			var copy = (MonoBehaviour)base.Clone(to);
			copy.awoken = copy.started = false;
			return copy;
		}

		/// <summary>Calls the method of that name after time game seconds (0: after this frame's Updates).</summary>
		public void Invoke(string methodName, float time) => Host.Later(time, this, () => Host.Send(this, methodName), methodName);

		/// <summary>Whether an Invoke of that method is still pending.</summary>
		public bool IsInvoking(string methodName) => Host.Pending(this, methodName);

		/// <summary>Runs to the first yield at once; a WaitForSeconds resumes it after that many game seconds.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine(routine));
		}

		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>A child keeps its offset from its parent and turns with it.</summary>
	public class Transform : Component
	{
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
	}
}
