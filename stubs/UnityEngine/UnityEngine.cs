// Stand-in for the Unity engine: only the members that the launcher and the stand-in game call.
// Frame.run() does the engine's part of one frame; UnityWebRequest really reads http:// and file:// URLs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			// In this stub, only a GameObject can be passed, and it is only detached and its
			// behaviours dropped from the frame list, at once. Unity also takes components and
			// destroys the object after the current Update loop.
			go.transform.parent = null;
			foreach (MonoBehaviour m in go.GetComponentsInChildren<MonoBehaviour>())
			{
				Frame.live.Remove(m);
			}
		}
	}

	public class GameObject : Object
	{
		public string name;

		public Transform transform;

		public bool activeSelf = true;

		private List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			this.transform = new Transform();
			this.transform.gameObject = this;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)this.AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			this.components.Add(c);
			if (c is MonoBehaviour)
			{
				Frame.live.Add((MonoBehaviour)c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return this.components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = this.components.OfType<T>().ToList();
			foreach (Transform child in this.transform.children)
			{
				list.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return list.ToArray();
		}

		/// <summary>
		/// Only the flag is stored here; Frame.run checks neither activeSelf nor enabled, so such
		/// behaviours still get Start and Update, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			this.activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = Vector3.one;

		internal List<Transform> children = new List<Transform>();

		private Transform _parent;

		public Transform parent
		{
			get { return this._parent; }
			set
			{
				this._parent?.children.Remove(this);
				this._parent = value;
				value?.children.Add(this);
			}
		}
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = 1f;
		}

		public static Color black
		{
			get { return new Color(0f, 0f, 0f); }
		}
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Application
	{
		public static string streamingAssetsPath = Path.GetFullPath("StreamingAssets");

		public static string persistentDataPath = Path.GetFullPath("PersistentData");

		// Set by Quit: the host stops running frames.
		public static bool quitCalled;

		public static void Quit()
		{
			quitCalled = true;
		}
	}

	public class Screen
	{
		public static int width = 1280;

		public static int height = 720;
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new Shader here; Unity returns null when no shader has that name.
			return new Shader();
		}
	}

	public class Texture : Object
	{
		public int width;

		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Only the width and height are read here, from any format StbImageSharp knows; Unity
		/// decodes PNG or JPG pixels into the texture.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			ImageInfo? info = ImageInfo.FromStream(new MemoryStream(data));
			if (info == null)
			{
				return false;
			}
			this.width = info.Value.Width;
			this.height = info.Value.Height;
			return true;
		}
	}

	// The art is a blank placeholder: a bundle gives one blank asset of the asked type.
	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			return new AssetBundle();
		}

		public T[] LoadAllAssets<T>() where T : Object, new()
		{
			return new T[] { new T() };
		}
	}

	public class AsyncOperation
	{
		internal Task task;

		public bool isDone
		{
			get { return this.task.IsCompleted; }
		}
	}

	// One frame: Start once for each new MonoBehaviour (an IEnumerator Start runs as a coroutine),
	// then Update of every live one, then each coroutine whose yielded request is done moves on.
	public class Frame
	{
		internal static List<MonoBehaviour> live = new List<MonoBehaviour>();

		private static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		public static void run()
		{
			foreach (MonoBehaviour m in live.ToArray())
			{
				if (!m.started && live.Contains(m))
				{
					m.started = true;
					IEnumerator routine = call(m, "Start") as IEnumerator;
					if (routine != null)
					{
						routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(m, routine));
					}
				}
			}
			foreach (MonoBehaviour m in live.ToArray())
			{
				if (live.Contains(m))
				{
					call(m, "Update");
				}
			}
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray())
			{
				AsyncOperation op = r.Value.Current as AsyncOperation;
				if (!live.Contains(r.Key) || ((op == null || op.isDone) && !r.Value.MoveNext()))
				{
					routines.Remove(r);
				}
			}
		}

		private static object call(MonoBehaviour m, string name)
		{
			for (Type t = m.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (mi != null)
				{
					return mi.Invoke(m, null);
				}
			}
			return null;
		}
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data = new byte[0];

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(this.data); }
		}
	}

	public class UnityWebRequest
	{
		private static HttpClient client = new HttpClient();

		public string url;

		public int timeout;

		public string error;

		public DownloadHandler downloadHandler = new DownloadHandler();

		private AsyncOperation operation;

		public static UnityWebRequest Get(string url)
		{
			UnityWebRequest www = new UnityWebRequest();
			www.url = url;
			return www;
		}

		public bool isDone
		{
			get { return this.operation != null && this.operation.isDone; }
		}

		public AsyncOperation SendWebRequest()
		{
			this.operation = new AsyncOperation();
			this.operation.task = Task.Run(this.read);
			return this.operation;
		}

		// The engine frees the request's native handler; here its data goes.
		public void Dispose()
		{
			this.downloadHandler = null;
		}

		private async Task read()
		{
			try
			{
				Uri uri = new Uri(this.url);
				if (uri.IsFile)
				{
					this.downloadHandler.data = File.ReadAllBytes(uri.LocalPath);
					return;
				}
				using (CancellationTokenSource cts = new CancellationTokenSource(this.timeout > 0 ? this.timeout * 1000 : -1))
				using (HttpResponseMessage res = await client.GetAsync(uri, cts.Token))
				{
					res.EnsureSuccessStatusCode();
					this.downloadHandler.data = await res.Content.ReadAsByteArrayAsync();
				}
			}
			catch (Exception e)
			{
				this.error = e.Message;
			}
		}
	}
}
