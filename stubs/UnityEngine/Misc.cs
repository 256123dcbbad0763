// Stand-in for the engine's services (UnityEngine: Debug, attributes, Application, Screen, QualitySettings, Resources, TextAsset, JsonUtility, WWW, SceneManager); not the engine's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
	/// <summary>
	/// The header text is ignored in this stub, unlike Unity, whose HeaderAttribute keeps it in its
	/// header field.
	/// </summary>
	public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub, unlike Unity, which reports true when the player runs on a
		/// mobile platform.
		/// </summary>
		public static bool isMobilePlatform { get { return false; } }
		public static string persistentDataPath { get { Directory.CreateDirectory(Engine.PersistentDataPath); return Engine.PersistentDataPath; } }
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		/// <summary>
		/// The stub reports a fixed 1920 by 1080 screen, while Unity returns the current screen or
		/// window size in pixels.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class QualitySettings
	{
		internal static int level = 5;
		/// <summary>
		/// The level names are a fixed list here, while Unity takes them from the quality levels
		/// set up in the project.
		/// </summary>
		public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { level = Math.Max(0, Math.Min(index, names.Length - 1)); }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public byte[] bytes { get { return data; } }
	}

	public static class Resources
	{
		/// <summary>
		/// Every matching file comes back as a TextAsset holding its raw bytes in this stub,
		/// whereas Unity returns an asset of its own type, such as a texture or a prefab.
		/// </summary>
		public static Object Load(string path)
		{
			path = path.Replace('\\', '/'); // the directory separator of the engine's desktop platform
			string dir = Path.GetDirectoryName(Path.Combine(Engine.ResourcesPath, path));
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			string found = Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == file && !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
			return found == null ? null : new TextAsset(File.ReadAllBytes(found)) { name = file };
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			if (string.IsNullOrEmpty(json)) return default;
			var obj = (T)Activator.CreateInstance(typeof(T), true);
			Read(JsonNode.Parse(json) as JsonObject, obj);
			return obj;
		}

		static IEnumerable<FieldInfo> Fields(Type t)
		{
			var list = new List<FieldInfo>();
			for (; t != null && t != typeof(object); t = t.BaseType)
				list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly));
			return list;
		}

		static void Read(JsonObject node, object target)
		{
			if (node == null) return;
			foreach (FieldInfo f in Fields(target.GetType()))
				if (node.TryGetPropertyValue(f.Name, out JsonNode n) && n != null)
					f.SetValue(target, Parse(n, f.FieldType, f.GetValue(target)));
		}

		static object Parse(JsonNode n, Type t, object existing)
		{
			if (t == typeof(string)) return n is JsonValue ? n.ToString() : n.ToJsonString();
			if (t == typeof(bool)) return n.GetValue<bool>();
			if (t.IsEnum) return Enum.ToObject(t, n.GetValue<long>());
			if (t.IsPrimitive) return System.Convert.ChangeType(n.GetValue<double>(), t);
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var items = ((JsonArray)n).Select(e => e == null ? null : Parse(e, et, null)).ToList();
				if (t.IsArray)
				{
					Array a = Array.CreateInstance(et, items.Count);
					for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
					return a;
				}
				var list = (System.Collections.IList)Activator.CreateInstance(t);
				foreach (object i in items) list.Add(i);
				return list;
			}
			object obj = existing ?? (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t));
			Read(n as JsonObject, obj);
			return obj;
		}
	}

	// The request is real, but it completes before the constructor returns, so a run does not hang on the wall clock.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<(byte[] data, string error)> task;

		public WWW(string url) { task = Fetch(url); task.Wait(); }

		static async Task<(byte[], string)> Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage r = await client.GetAsync(url).ConfigureAwait(false))
				{
					byte[] body = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					return r.IsSuccessStatusCode ? (body, null) : (body, (int)r.StatusCode + " " + r.ReasonPhrase);
				}
			}
			catch (Exception e) { return (new byte[0], e.InnerException?.Message ?? e.Message); }
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? task.Result.error : null; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(task.Result.data) : ""; } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.Analytics { static class Placeholder { } }

namespace UnityEngine.SceneManagement
{

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
		public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			Engine.LoadScene(sceneName);
			if (Engine.HasScene(sceneName)) Engine.pendingOp = op;
			return op;
		}
	}
}
