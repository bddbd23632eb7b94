// Stand-in for Unity's built-in components and services that the scripts touch as plain
// holders: Renderer/Material/Texture, Collider, Rigidbody, CharacterController, Animation,
// AudioSource, TextMesh, MeshFilter/Mesh, Camera, Handheld, and PlayerPrefs (kept in a file
// when the host names one). Social stands in for the platform's achievement service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string property, Color c) => colors[property] = c;
		public Color GetColor(string property) => colors.TryGetValue(property, out Color c) ? c : Color.white;
		internal Material Copy()
		{
			var m = (Material)MemberwiseClone();
			foreach (var kv in colors) m.colors[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override Component CloneFor(GameObject owner)
		{
			var r = (Renderer)base.CloneFor(owner);
			r.material = material.Copy();
			return r;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Nothing in this stub moves the body by velocity or gravity, unlike Unity's physics step,
		/// and MovePosition sets the position at once rather than at the next physics step.
		/// </summary>
		public Vector3 velocity;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void MovePosition(Vector3 p) => transform.position = p;
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public enum PlayMode { StopAll = 4 }

	public class Animation : Behaviour
	{
		/// <summary>
		/// Always returns true and plays nothing, whereas Unity returns false when there is no
		/// default clip.
		/// </summary>
		public bool Play() => true;
	}

	public class AudioSource : Behaviour
	{
		public int plays;
		public void Play() => plays++;
	}

	public class TextMesh : Component
	{
		string _text;
		public string text { get => _text; set { if (_text != value) Host.Trace?.Invoke($"text {name}: {value}"); _text = value; } }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		// Orthographic: the screen's height spans twice orthographicSize world units.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}
	}

	public static class Handheld
	{
		public static int vibrations;
		public static void Vibrate() => vibrations++;
	}

	public static class Social
	{
		public static readonly List<(string id, double progress)> reports = new List<(string, double)>();
		/// <summary>
		/// Records the report and calls back success at once, where Unity goes through the
		/// platform's service.
		/// </summary>
		public static void ReportProgress(string id, double progress, Action<bool> callback)
		{
			reports.Add((id, progress));
			callback?.Invoke(true);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static string file;

		/// <summary>The file the prefs live in (null: memory only). Setting it loads the file.</summary>
		public static string FilePath
		{
			get => file;
			set
			{
				file = value;
				values = file != null && File.Exists(file)
					? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
					: new Dictionary<string, JsonElement>();
			}
		}

		static void Set(string key, object v)
		{
			JsonElement e = JsonSerializer.SerializeToElement(v);
			if (!values.TryGetValue(key, out JsonElement old) || old.GetRawText() != e.GetRawText()) Host.Trace?.Invoke($"pref {key} = {v}");
			values[key] = e;
			// Every change rewrites the whole file here, whereas Unity writes prefs to disk on
			// Save or on quit.
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static void SetInt(string key, int v) => Set(key, v);
		public static void SetFloat(string key, float v) => Set(key, v);
		public static void SetString(string key, string v) => Set(key, v);
		public static int GetInt(string key) => values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out int i) ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : 0;
		public static string GetString(string key) => values.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key)
		{
			values.Remove(key);
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}
}
