// Plain stand-in for the Unity engine: time, application, screen, log, resources, saved data
// (PlayerPrefs, written through to a file beside the program), IMGUI and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { None }

	public enum SystemLanguage { English, Spanish }

	public static class Time
	{
		public static float deltaTime { get { return Engine.frameTime; } }
		public static float time { get { return Engine.frameCount * Engine.frameTime; } }
		public static int frameCount { get { return Engine.frameCount; } }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string persistentDataPath { get { return AppContext.BaseDirectory; } }

		/// <summary>From the current UI culture: Spanish for es, else English.</summary>
		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
		}

		/// <summary>There is no browser here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>
	/// Text files come from Resources/ beside the program, prefabs from what the host registered;
	/// a sprite or sound that is not there is a blank placeholder named after the path.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type type)
		{
			if (type == typeof(GameObject)) {
				return Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
			}
			if (type == typeof(TextAsset)) {
				var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
				var found = Directory.Exists(Path.GetDirectoryName(file)) ? Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*") : new string[0];
				return found.Length == 0 ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(found[0]) };
			}
			if (!placeholders.TryGetValue(type.Name + path, out var placeholder)) {
				placeholder = (Object)Activator.CreateInstance(type, true);
				placeholder.name = path;
				placeholders[type.Name + path] = placeholder;
			}
			return placeholder;
		}
	}

	/// <summary>Written through to PlayerPrefs.json beside the program, so a second run sees what the first saved.</summary>
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> saved {
			get {
				if (values == null) {
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		/// <summary>Drops what is held in memory, so the next read comes from the file, as after a restart.</summary>
		internal static void Reload() { values = null; }

		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static int GetInt(string key) { return saved.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0; }
		public static string GetString(string key) { return saved.TryGetValue(key, out var value) ? value : string.Empty; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			saved.Clear();
			Save();
		}

		private static void Set(string key, string value)
		{
			saved[key] = value;
			Save();
		}

		private static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(values)); }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	public class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
	}

	/// <summary>No renderer: a box draws nothing; its skin keeps the background it was given.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static void Box(Rect position, GUIContent content) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		/// <summary>Destroys every object not kept on load, then runs the builder the host registered for sceneName.</summary>
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
