// Plain stand-in for the Unity engine: the frame loop, engine messages, coroutines, Invoke,
// Instantiate's copying, Destroy at the end of the frame, contacts of overlapping colliders and
// scene loading. Engine is the host's side (not an engine API): the host steps frames, registers
// scene builders and prefabs, and empties the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public class WaitForEndOfFrame : YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string invokedMethod;
		internal int resumeFrame;
		internal float resumeTime;
	}

	public static class Engine
	{
		public const float frameTime = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static int frameCount;
		internal static string activeScene = string.Empty;

		private static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<Coroutine> invokes = new List<Coroutine>();
		private static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static string sceneToLoad;
		private static bool inFrame;

		#region Host calls

		/// <summary>Empties the world: every object, timer, routine, scene builder and contact goes, and time starts again.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) {
				MarkDestroyed(go);
			}
			objects.Clear();
			components.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			sceneBuilders.Clear();
			contacts.Clear();
			sceneToLoad = null;
			inFrame = false;
			activeScene = string.Empty;
			frameCount = 0;
			PlayerPrefs.Reload();
		}

		public static void RegisterScene(string sceneName, Action builder) { sceneBuilders[sceneName] = builder; }

		/// <summary>Takes prefab out of the live world and serves it at a Resources path.</summary>
		public static void RegisterPrefab(string path, GameObject prefab) { prefabs[path] = MakePrefab(prefab); }

		/// <summary>Takes the object's hierarchy out of the live world: no messages, not found, only copied.</summary>
		public static T MakePrefab<T>(T prefab) where T : Object
		{
			TakeOut(prefab as GameObject ?? ((Component)(Object)prefab).gameObject);
			return prefab;
		}

		/// <summary>Inactive children too: GetComponentsInChildren would pass them over.</summary>
		private static void TakeOut(GameObject go)
		{
			go.inWorld = false;
			objects.Remove(go);
			components.RemoveAll(component => component.owner == go);
			foreach (var child in go.transform.children) {
				TakeOut(child.gameObject);
			}
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) {
				Frame();
			}
		}

		#endregion

		private static void Frame()
		{
			inFrame = true;
			frameCount++;
			AwakeNew();
			ForEachRunning(component => {
				if (!component.started && component.enabled) {
					component.started = true;
					Send(component, "Start");
				}
			});
			// FixedUpdate runs exactly once per frame, just before the physics step. Unity runs it
			// on its own fixed timestep, so there it may run several times in a frame or not at
			// all.
			ForEachRunning(component => Send(component, "FixedUpdate"), true);
			Physics();
			ForEachRunning(component => Send(component, "Update"), true);
			Resume(invokes);
			Resume(coroutines);
			foreach (var component in components.ToArray()) {
				if (component is Animator animator && animator.enabled && animator.gameObject.activeInHierarchy) {
					animator.normalizedTime += frameTime;
				}
			}
			ForEachRunning(component => Send(component, "OnGUI"), true);
			while (destroyQueue.Count > 0) {
				var queued = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var obj in queued) {
					DestroyNow(obj);
				}
			}
			inFrame = false;
			if (sceneToLoad != null) {
				var sceneName = sceneToLoad;
				sceneToLoad = null;
				LoadScene(sceneName);
			}
		}

		/// <summary>Awake for every component of an active object that has not had it, in the order they were made.</summary>
		internal static void AwakeNew()
		{
			for (int i = 0; i < components.Count; i++) {
				if (components[i] is MonoBehaviour component && !component.awoken && !component.destroyed && component.gameObject.activeInHierarchy) {
					component.awoken = true;
					Send(component, "Awake");
				}
			}
		}

		private static void ForEachRunning(Action<MonoBehaviour> action, bool startedOnly = false)
		{
			for (int i = 0; i < components.Count; i++) {
				if (components[i] is MonoBehaviour component && component.awoken && !component.destroyed
					&& component.gameObject.activeInHierarchy && (!startedOnly || (component.started && component.enabled))) {
					action(component);
				}
			}
		}

		internal static IEnumerable<Component> Found()
		{
			foreach (var component in components.ToArray()) {
				if (!component.destroyed && component.gameObject.activeInHierarchy) {
					yield return component;
				}
			}
		}

		#region Messages

		/// <summary>Calls a message by name; the most derived declaration wins, private ones included.</summary>
		internal static object Send(MonoBehaviour target, string message, params object[] args)
		{
			var key = (target.GetType(), message);
			if (!methods.TryGetValue(key, out var method)) {
				for (var type = target.GetType(); type != null && method == null; type = type.BaseType) {
					foreach (var candidate in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length) {
							method = candidate;
						}
					}
				}
				methods[key] = method;
			}
			return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		private static void SendToAll(GameObject go, string message, object arg)
		{
			foreach (var component in go.components.ToArray()) {
				if (component is MonoBehaviour behaviour && !behaviour.destroyed) {
					Send(behaviour, message, arg);
				}
			}
		}

		#endregion

		#region Coroutines and Invoke

		/// <summary>Runs the routine at once up to its first yield.</summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			if (Advance(coroutine)) {
				coroutines.Add(coroutine);
			}
			return coroutine;
		}

		/// <summary>Ends the owner's routines; none takes another step, even later in this frame.</summary>
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(coroutine => coroutine.owner == owner);
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			invokes.Add(new Coroutine { owner = owner, invokedMethod = methodName, resumeTime = Time.time + time });
		}

		private static bool Advance(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext()) {
				return false;
			}
			// Any yield other than WaitForSeconds resumes after Update on the next frame, and that
			// includes WaitForEndOfFrame. Unity resumes WaitForEndOfFrame later in the same frame.
			var wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeFrame = frameCount + 1;
			coroutine.resumeTime = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		private static void Resume(List<Coroutine> list)
		{
			foreach (var coroutine in list.ToArray()) {
				if (!list.Contains(coroutine)) {
					continue;
				} else if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy) {
					list.Remove(coroutine);
				} else if (frameCount >= coroutine.resumeFrame && Time.time >= coroutine.resumeTime - 0.0001f) {
					if (coroutine.invokedMethod != null) {
						list.Remove(coroutine);
						Send(coroutine.owner, coroutine.invokedMethod);
					} else if (!Advance(coroutine)) {
						list.Remove(coroutine);
					}
				}
			}
		}

		#endregion

		#region Physics

		/// <summary>Moves simulated bodies by their velocity, then starts and ends the contacts of overlapping colliders.</summary>
		private static void Physics()
		{
			var colliders = new List<Collider2D>();
			foreach (var component in components.ToArray()) {
				if (component.destroyed || !component.gameObject.activeInHierarchy) {
					continue;
				}
				if (component is Rigidbody2D body && body.simulated) {
					// Bodies get no gravity and pass through each other here. Unity applies
					// gravity scaled by gravityScale and resolves collisions.
					body.Step();
				} else if (component is Collider2D collider && collider.enabled) {
					colliders.Add(collider);
				}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					// Any two enabled colliders on different objects can touch, even when neither
					// has a Rigidbody2D. Unity sends contact messages only when at least one of
					// the pair has a Rigidbody2D.
					if (colliders[i].gameObject != colliders[j].gameObject && colliders[i].bounds.Intersects(colliders[j].bounds)) {
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			var before = contacts;
			contacts = now;
			// Only Enter and Exit are sent. Unity also sends OnTriggerStay2D and OnCollisionStay2D
			// for each step a contact lasts.
			foreach (var pair in now) {
				if (!before.Contains(pair)) {
					Contact(pair.Item1, pair.Item2, "Enter2D");
				}
			}
			foreach (var pair in before) {
				if (!now.Contains(pair)) {
					Contact(pair.Item1, pair.Item2, "Exit2D");
				}
			}
		}

		/// <summary>OnTrigger… when either collider is a trigger, else OnCollision…, to every MonoBehaviour on both objects.</summary>
		private static void Contact(Collider2D a, Collider2D b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			foreach (var (self, other) in new[] { (a, b), (b, a) }) {
				if (!self.gameObject.destroyed && !other.gameObject.destroyed) {
					SendToAll(self.gameObject, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision2D(other.gameObject));
				}
			}
		}

		#endregion

		#region Instantiate, Destroy, scenes

		/// <summary>
		/// Copies a hierarchy into the live world. Fields of the copies that point into the original
		/// hierarchy point at the copies instead.
		/// </summary>
		internal static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			var copies = new List<(Component, Component)>();
			var root = CopyObject(source, null, map, copies);
			foreach (var (original, copy) in copies) {
				for (var type = original.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType) {
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Every field not marked NonSerialized is copied, private ones included.
						// Unity copies only serialized fields and leaves the others at their
						// defaults.
						if (!field.IsNotSerialized) {
							field.SetValue(copy, Remap(field.GetValue(original), map));
						}
					}
				}
				if (original is Behaviour behaviour) {
					((Behaviour)copy).enabled = behaviour.enabled;
				}
			}
			return root;
		}

		private static GameObject CopyObject(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> copies)
		{
			var copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components) {
				if (!(component is Transform) && !component.destroyed) {
					var added = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(added);
					map[component] = added;
					copies.Add((component, added));
				}
			}
			foreach (var child in source.transform.children) {
				CopyObject(child.gameObject, copy.transform, map, copies);
			}
			return copy;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj && map.TryGetValue(obj, out var copy)) {
				return copy;
			}
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) {
				var copied = (Array)array.Clone();
				for (int i = 0; i < copied.Length; i++) {
					copied.SetValue(Remap(copied.GetValue(i), map), i);
				}
				return copied;
			}
			// Arrays of non-Object elements and other collections come back as the same reference,
			// so the copy and the original share them. Unity gives the copy its own serialized
			// arrays and lists.
			return value;
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj)) {
				destroyQueue.Add(obj);
			}
		}

		/// <summary>
		/// No OnDisable or OnDestroy is sent to destroyed components, unlike Unity, which sends
		/// both.
		/// </summary>
		private static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) {
				return;
			}
			if (obj is Component component) {
				component.owner.components.Remove(component);
				components.Remove(component);
				component.destroyed = true;
				return;
			}
			var go = (GameObject)obj;
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove(go.transform);
			}
			MarkDestroyed(go);
		}

		private static void MarkDestroyed(GameObject go)
		{
			foreach (var child in go.transform.children) {
				MarkDestroyed(child.gameObject);
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (var component in go.components) {
				component.destroyed = true;
				components.Remove(component);
			}
		}

		/// <summary>Asked for during a frame, the load happens at its end; asked for by the host, at once.</summary>
		internal static void LoadScene(string sceneName)
		{
			if (inFrame) {
				sceneToLoad = sceneName;
				return;
			}
			foreach (var go in objects.ToArray()) {
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) {
					DestroyNow(go);
				}
			}
			activeScene = sceneName;
			// A scene name that was never registered throws KeyNotFoundException here. Unity logs
			// an error and loads nothing.
			sceneBuilders[sceneName]();
			AwakeNew();
		}

		#endregion
	}
}
