// Plain stand-in for the Unity engine: the object model (objects, game objects, components,
// transforms). No renderer; the frame loop that drives it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class Object
	{
		private string objectName = string.Empty;
		internal bool destroyed;

		public Object() { }

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name; }

		internal static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>Copies the whole hierarchy of original; Awake runs for the copy before this returns.</summary>
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Engine.Clone(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			Engine.AwakeNew();
			return map[original];
		}

		/// <summary>Done at the end of the current frame.</summary>
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? ((Component)target).gameObject;
			// A component on a child marks the child's root as kept. Unity applies
			// DontDestroyOnLoad only to root objects and otherwise warns and does nothing.
			go.transform.root.gameObject.keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var component in Engine.Found()) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var component in Engine.Found()) {
				if (component is T t) {
					found.Add(t);
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inWorld = true;
		internal bool keptOnLoad;
		private bool active = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is sent. The components of a newly
		/// active object wake at the next AwakeNew, not at once as in Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Inspector fields that the engine would fill (events, arrays, strings) start filled, never null.</summary>
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.GetValue(component) != null || field.IsInitOnly) {
					continue;
				}
				var fieldType = field.FieldType;
				object filled = fieldType == typeof(string) ? string.Empty
					: fieldType == typeof(Events.UnityEvent) ? new Events.UnityEvent()
					: fieldType.IsArray ? Array.CreateInstance(fieldType.GetElementType(), 0) : null;
				if (filled != null) {
					field.SetValue(component, filled);
				}
			}
			// Awake is not sent here. It comes at the next AwakeNew, which is the start of the
			// next frame or an earlier Instantiate or scene load. Unity sends Awake before
			// AddComponent returns for an active object.
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
			if (inWorld) {
				Engine.components.Add(component);
			}
		}

		public T GetComponent<T>()
		{
			foreach (var component in components) {
				if (component is T found && !component.destroyed) {
					return found;
				}
			}
			return default(T);
		}

		/// <summary>Itself first, then its children depth first; active objects only.</summary>
		public T GetComponentInChildren<T>()
		{
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) {
				return;
			}
			foreach (var component in go.components) {
				if (component is T t && !component.destroyed) {
					found.Add(t);
				}
			}
			foreach (var child in go.transform.children) {
				Collect(child.gameObject, found);
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so changing it sends no OnEnable or OnDisable. Unity sends those
		/// from its setter.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Send(this, methodName));
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 right {
			get { return rotation * Vector3.right; }
			set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			var local = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Vector3.Scale(Inverse(localScale), Quaternion.Inverse(localRotation) * (inParent - localPosition));
		}

		private static Vector3 Inverse(Vector3 scale)
		{
			return new Vector3(scale.x == 0 ? 0 : 1 / scale.x, scale.y == 0 ? 0 : 1 / scale.y, scale.z == 0 ? 0 : 1 / scale.z);
		}

		/// <summary>Keeps the world position, rotation and scale.</summary>
		public void SetParent(Transform newParent)
		{
			var worldPosition = position;
			var worldRotation = rotation;
			var worldScale = lossyScale;
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add(this);
			}
			position = worldPosition;
			rotation = worldRotation;
			localScale = newParent == null ? worldScale : Vector3.Scale(worldScale, Inverse(newParent.lossyScale));
		}

		/// <summary>Moves in the object's own space, the engine's default.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string childName) { return children.Find(child => child.name == childName); }

		public void SetAsLastSibling()
		{
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
				parentTransform.children.Add(this);
			}
		}
	}
}
