// Stand-in for the rest of the Unity 4 surface the game uses: components with plain data (no physics,
// rendering or sound), time, screen, debug log, files, resources and HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled { get; set; } = true;
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Unity's SimpleMove ignores the vertical part of the speed, adds gravity and stops at
		/// colliders. This stub moves the transform by the full speed times deltaTime, stops at
		/// nothing, and always returns true.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { transform.position = transform.position + speed * Time.deltaTime; return true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		/// <summary>
		/// The property name is ignored and only mainTexture is set, whereas Unity sets the named
		/// shader property.
		/// </summary>
		public void SetTexture(string property, Texture texture) { mainTexture = texture; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material[] owned;
		public Material[] materials
		{
			get { if (owned == null) owned = new Material[] { new Material() }; return owned; }
			set { owned = value; }
		}
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture { }

	public enum RenderingPath { UsePlayerSettings, VertexLit, Forward, DeferredLighting }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f, farClipPlane = 1000f, fieldOfView = 60f, depth, orthographicSize = 5f;
		public bool hdr, orthographic, useOcclusionCulling = true;
		public RenderingPath renderingPath, actualRenderingPath = RenderingPath.Forward;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public Vector3 velocity;
		/// <summary>
		/// These matrices stay identity whatever the camera's transform or settings, unlike Unity,
		/// which derives them.
		/// </summary>
		public Matrix4x4 cameraToWorldMatrix = Matrix4x4.identity, worldToCameraMatrix = Matrix4x4.identity, projectionMatrix = Matrix4x4.identity;

		public float pixelWidth { get { return Screen.width * rect.width; } }
		public float pixelHeight { get { return Screen.height * rect.height; } }
		public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }
		public float aspect { get { return pixelWidth / pixelHeight; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject g in Player.AllObjects())
					if (g.tag == "MainCamera" && g.activeInHierarchy && g.camera != null && g.camera.enabled) return g.camera;
				return null;
			}
		}

		/// <summary>Screen pixels (origin bottom left) and a depth to a world point, through this camera's projection.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfH = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfW = halfH * aspect;
			float nx = (p.x - pixelRect.x) / pixelWidth * 2 - 1, ny = (p.y - pixelRect.y) / pixelHeight * 2 - 1;
			return transform.TransformPoint(new Vector3(nx * halfW, ny * halfH, p.z));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public float fixedWidth, fixedHeight;
	}

	public static class GUILayout
	{
		/// <summary>True on the OnGUI pass in which the host presses the button with this caption.</summary>
		public static bool Button(string text) { return Player.GuiButton(text); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Output.WriteLine(message); }
		public static void LogWarning(object message) { Player.Output.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Player.Output.WriteLine("Error: " + message); }
	}

	public static class Time
	{
		public const float FrameSeconds = 0.02f;
		public static float timeScale = 1f;
		static double now;
		/// <summary>Counted in double precision, as Unity does, so that a long wait does not drift.</summary>
		public static float time { get { return (float)now; } }
		internal static void Advance() { now += deltaTime; }
		/// <summary>
		/// Each frame advances time by exactly 0.02 s times timeScale. Unity measures the real
		/// frame time instead.
		/// </summary>
		public static float deltaTime { get { return FrameSeconds * timeScale; } }
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
		public static float dpi = 160;
	}

	public static class Input
	{
		/// <summary>
		/// Every axis reads 0 here, whatever its name, unlike Unity, which reads the input manager.
		/// </summary>
		public static float GetAxis(string axis) { return 0; }
	}

	public static class Random
	{
		static System.Random source = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public enum SystemLanguage { Chinese, English, Unknown }

	public static class Application
	{
		/// <summary>From the LANG environment variable, as the system reports its language.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("zh") ? SystemLanguage.Chinese : lang.StartsWith("en") || lang.Length == 0 || lang.StartsWith("C") ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}
		/// <summary>The save folder: the environment variable UNITY_PERSISTENT_DATA_PATH, else a folder under the user's profile.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrivingSchool");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		public static string dataPath { get { return Player.ProjectRoot; } }
		public static void LoadLevel(string name) { Player.RequestLoad(name); }
	}

	public static class Resources
	{
		static string Folder { get { return Path.Combine(Player.ProjectRoot, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>Text files as TextAsset and PNG files as Texture2D; art the project does not ship is a blank placeholder texture named for its path.</summary>
		public static Object Load(string path, Type type)
		{
			string stem = Path.Combine(Folder, path);
			string dir = Path.GetDirectoryName(stem);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(stem)) : null;
			if (file != null)
			{
				Object asset = FromFile(file);
				if (type.IsInstanceOfType(asset)) return asset;
			}
			// A missing file gives a blank texture or an empty AudioClip. Unity's Resources.Load
			// returns null for a missing asset.
			if (file == null && (type == typeof(Object) || typeof(Texture).IsAssignableFrom(type))) return new Texture2D(0, 0) { name = path };
			if (type == typeof(AudioClip)) return new AudioClip { name = path };
			return null;
		}

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Folder, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(FromFile).ToArray();
		}

		static Object FromFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (Path.GetExtension(file).ToLowerInvariant() == ".png")
			{
				byte[] head = new byte[24];
				using (FileStream s = File.OpenRead(file)) s.Read(head, 0, 24);
				// Only the width and height are read from the PNG header; no pixels are loaded,
				// unlike Unity.
				int w = head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19];
				int h = head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23];
				return new Texture2D(w, h) { name = name };
			}
			return new TextAsset { name = name, text = File.ReadAllText(file) };
		}
	}

	/// <summary>A real HTTP GET, started at construction; a coroutine that yields it resumes when it is done.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;
		public string url;

		public WWW(string url)
		{
			this.url = url;
			request = client.GetStringAsync(url);
		}

		/// <summary>Waits up to a frame's real time (0.02 s) for the response, as a frame of Unity's would take.</summary>
		public bool isDone { get { return ((IAsyncResult)request).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(Time.FrameSeconds)); } }
		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }
		public string text { get { try { return request.Result; } catch (AggregateException) { return ""; } } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored and nothing is added, whereas Unity adds the required component
		/// along with this one.
		/// </summary>
		public RequireComponent(Type type) { }
	}
}
