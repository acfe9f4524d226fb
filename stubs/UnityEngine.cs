// Stand-in for the Unity engine, not the engine itself: only the members the game's scripts call.
// The host runs the player loop itself with Engine.RunFrame; Resources reads the Resources/ folder
// copied beside the build, and WWW makes a real HTTP GET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// There is no == overload here, so a destroyed object still compares unequal to null, whereas
	/// Unity's Object makes destroyed objects equal to null.
	/// </summary>
	public class Object
	{
		public string name;

		/// <summary>
		/// A GameObject leaves the scene and its parent; a component leaves its GameObject.
		/// </summary>
		public static void Destroy(Object _obj)
		{
			GameObject tGo = _obj as GameObject;
			Component tComp = _obj as Component;
			// This detaches and marks the object at once, whereas Unity defers destruction to the
			// end of the frame. A Transform is skipped silently here, whereas Unity logs an error.
			if (tGo != null)
			{
				tGo.transform.Detach();
				tGo.MarkDestroyed();
			}
			else if (tComp != null && !(tComp is Transform) && tComp.gameObject != null)
			{
				tComp.gameObject.components.Remove(tComp);
				tComp.destroyed = true;
			}
		}

		/// <summary>
		/// Copies a GameObject with its children, tags and components into the scene.
		/// </summary>
		public static Object Instantiate(Object _original)
		{
			GameObject tGo = _original as GameObject;
			// Only a GameObject is accepted here. Unity's Instantiate also takes a component,
			// clones its GameObject and returns the copied component.
			if (tGo == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject tCopy = tGo.Copy(null);
			tCopy.name = tGo.name + "(Clone)";
			return tCopy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool isStatic;
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool destroyed;
		private bool mActive = true;

		public GameObject(string _name) : this(_name, true) { }

		internal GameObject(string _name, bool _inScene)
		{
			name = _name;
			inScene = _inScene;
			Transform tTf = new Transform();
			tTf.gameObject = this;
			components.Add(tTf);
			if (_inScene)
			{
				Engine.roots.Add(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return mActive; } }

		/// <summary>
		/// Active itself and under active parents.
		/// </summary>
		public bool activeInHierarchy
		{
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value)
		{
			// This only stores the flag, whereas Unity also calls OnEnable or OnDisable on the
			// scripts whose state changes.
			mActive = _value;
		}

		/// <summary>
		/// Runs the component's Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T tComp = new T();
			Attach(tComp);
			return tComp;
		}

		private void Attach(Component _comp)
		{
			_comp.gameObject = this;
			components.Add(_comp);
			if (_comp is MonoBehaviour)
			{
				Engine.behaviours.Add((MonoBehaviour)_comp);
				// Awake runs here even under an inactive GameObject, whereas Unity waits until the
				// object is first active.
				Engine.Call(_comp, "Awake");
			}
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component tComp in components)
			{
				if (tComp is T) return tComp as T;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			// Inactive children are included here, whereas Unity's overload without arguments
			// leaves inactive GameObjects out.
			List<T> tList = new List<T>();
			Collect(tList);
			return tList.ToArray();
		}

		private void Collect<T>(List<T> _list) where T : class
		{
			foreach (Component tComp in components)
			{
				if (tComp is T) _list.Add(tComp as T);
			}
			foreach (Transform tChild in transform.children)
			{
				tChild.gameObject.Collect(_list);
			}
		}

		/// <summary>
		/// Calls the method on each MonoBehaviour of this GameObject.
		/// </summary>
		public void SendMessage(string _method)
		{
			foreach (Component tComp in components.ToArray())
			{
				// A method that no behaviour has is ignored silently here, whereas with its
				// default options Unity logs an error for a message without a receiver.
				if (tComp is MonoBehaviour) Engine.Call(tComp, _method);
			}
		}

		internal void SetInScene(bool _value)
		{
			inScene = _value;
			foreach (Transform tChild in transform.children) tChild.gameObject.SetInScene(_value);
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component tComp in components) tComp.destroyed = true;
			foreach (Transform tChild in transform.children) tChild.gameObject.MarkDestroyed();
		}

		internal GameObject Copy(Transform _parent)
		{
			GameObject tCopy = new GameObject(name, _parent == null);
			tCopy.tag = tag;
			tCopy.isStatic = isStatic;
			tCopy.mActive = mActive;
			Transform tTf = tCopy.transform;
			if (_parent != null)
			{
				tTf.mParent = _parent;
				_parent.children.Add(tTf);
				tCopy.inScene = _parent.gameObject.inScene;
			}
			tTf.localPosition = transform.localPosition;
			tTf.localRotation = transform.localRotation;
			tTf.localScale = transform.localScale;
			for (int i = 1; i < components.Count; i++)
			{
				tCopy.Attach(components[i].Copy());
			}
			foreach (Transform tChild in transform.children)
			{
				tChild.gameObject.Copy(tTf);
			}
			return tCopy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool destroyed;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator _routine)
		{
			Engine.Routine tRoutine = new Engine.Routine { owner = this, body = _routine };
			if (tRoutine.Step())
			{
				Engine.routines.Add(tRoutine);
			}
		}

		internal override Component Copy()
		{
			MonoBehaviour tCopy = (MonoBehaviour)base.Copy();
			tCopy.started = false;
			return tCopy;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform mParent;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting it keeps the world pose, as Unity's does.
		/// </summary>
		public Transform parent
		{
			get { return mParent; }
			set
			{
				Vector3 tPos = position;
				Quaternion tRot = rotation;
				Vector3 tScale = lossyScale;
				Detach();
				mParent = value;
				if (value != null)
				{
					value.children.Add(this);
					gameObject.SetInScene(value.gameObject.inScene);
				}
				else if (gameObject.inScene)
				{
					Engine.roots.Add(gameObject);
				}
				position = tPos;
				rotation = tRot;
				localScale = value == null ? tScale : Vector3.Divide(tScale, value.lossyScale);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int _index) { return children[_index]; }

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + mParent.rotation * Vector3.Scale(mParent.lossyScale, localPosition); }
			set { localPosition = mParent == null ? value : Vector3.Divide(Quaternion.Inverse(mParent.rotation) * (value - mParent.position), mParent.lossyScale); }
		}

		public Quaternion rotation
		{
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}

		internal Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		internal void Detach()
		{
			if (mParent != null)
			{
				mParent.children.Remove(this);
				mParent = null;
			}
			else
			{
				Engine.roots.Remove(gameObject);
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>
		/// Rotates the vector: q * v * q^-1.
		/// </summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float _seconds) { seconds = _seconds; }
	}

	public static class Debug
	{
		public static void Log(object _message) { Console.WriteLine(_message); }
		public static void LogError(object _message) { Console.Error.WriteLine(_message); }
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public class Shader : Object
	{
		public Shader(string _name) { name = _name; }
	}

	public class Material : Object
	{
		public Shader shader;
		private Dictionary<string, float> mFloats = new Dictionary<string, float>();

		public Material(Shader _shader) { shader = _shader; name = _shader.name; }

		public void SetFloat(string _name, float _value) { mFloats[_name] = _value; }
		public float GetFloat(string _name) { float tV; return mFloats.TryGetValue(_name, out tV) ? tV : 0f; }

		internal Material Copy()
		{
			Material tCopy = new Material(shader);
			tCopy.mFloats = new Dictionary<string, float>(mFloats);
			return tCopy;
		}
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
		public bool castShadows = true;
		public bool receiveShadows = true;
		public int lightmapIndex = -1;

		/// <summary>
		/// Each copy gets its own materials, as Renderer.materials gives in Unity.
		/// </summary>
		internal override Component Copy()
		{
			Renderer tCopy = (Renderer)base.Copy();
			tCopy.materials = Array.ConvertAll(materials, m => m.Copy());
			return tCopy;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class ResourceRequest
	{
		public Object asset;
	}

	/// <summary>
	/// Reads the Resources/ folder beside the build. What it returns is not in the scene.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string _path, Type _type)
		{
			string tBase = Path.Combine(AppContext.BaseDirectory, "Resources", _path);
			Object tObj = null;
			if (File.Exists(tBase + ".prefab"))
			{
				// A blank placeholder: one child "Model" with a Renderer whose material has the
				// file's shader.
				string tShader = "";
				foreach (string tLine in File.ReadAllLines(tBase + ".prefab"))
				{
					if (tLine.StartsWith("shader:")) tShader = tLine.Substring(7).Trim();
				}
				GameObject tGo = new GameObject(Path.GetFileName(_path), false);
				GameObject tModel = new GameObject("Model", false);
				tModel.transform.parent = tGo.transform;
				tModel.AddComponent<Renderer>().materials = new Material[] { new Material(new Shader(tShader)) };
				tObj = tGo;
			}
			else if (File.Exists(tBase + ".json") || File.Exists(tBase + ".txt"))
			{
				TextAsset tText = new TextAsset();
				tText.name = Path.GetFileName(_path);
				tText.text = File.ReadAllText(File.Exists(tBase + ".json") ? tBase + ".json" : tBase + ".txt");
				tObj = tText;
			}
			return tObj != null && _type.IsInstanceOfType(tObj) ? tObj : null;
		}

		public static ResourceRequest LoadAsync(string _path, Type _type)
		{
			// This loads synchronously, so asset is already set on return, whereas Unity's request
			// fills asset on a later frame and is meant to be yielded on.
			return new ResourceRequest { asset = Load(_path, _type) };
		}
	}

	/// <summary>
	/// A real HTTP GET; a coroutine that yields it waits until it is done.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private volatile bool mDone;
		public string text = "";
		public string error;

		public WWW(string _url)
		{
			Get(_url);
		}

		private async void Get(string _url)
		{
			try
			{
				HttpResponseMessage tResponse = await sClient.GetAsync(_url).ConfigureAwait(false);
				text = await tResponse.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!tResponse.IsSuccessStatusCode) error = (int)tResponse.StatusCode + " " + tResponse.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			mDone = true;
		}

		public bool isDone { get { return mDone; } }

		public static string UnEscapeURL(string _s)
		{
			return System.Net.WebUtility.UrlDecode(_s);
		}
	}

	/// <summary>
	/// The stand-in's own entry for the host, in place of Unity's player loop.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			private object mWait;
			private float mResumeAt;

			/// <summary>
			/// Runs to the next yield; false when the routine has ended.
			/// </summary>
			public bool Step()
			{
				if (!body.MoveNext()) return false;
				mWait = body.Current;
				if (mWait is WaitForSeconds) mResumeAt = Time.time + ((WaitForSeconds)mWait).seconds;
				return true;
			}

			public bool Ready()
			{
				if (mWait is WaitForSeconds) return Time.time >= mResumeAt;
				if (mWait is WWW) return ((WWW)mWait).isDone;
				return true;
			}
		}

		/// <summary>
		/// One frame: advances Time, runs Start and Update, resumes coroutines whose wait is over.
		/// </summary>
		public static void RunFrame(float _deltaTime)
		{
			Time.deltaTime = _deltaTime;
			Time.time += _deltaTime;
			behaviours.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour tMb in behaviours.ToArray())
			{
				if (!tMb.started && Live(tMb))
				{
					tMb.started = true;
					Call(tMb, "Start");
				}
			}
			foreach (MonoBehaviour tMb in behaviours.ToArray())
			{
				if (tMb.started && Live(tMb)) Call(tMb, "Update");
			}
			foreach (Routine tRoutine in routines.ToArray())
			{
				// Only destruction ends a routine here, whereas Unity also stops a behaviour's
				// coroutines when its GameObject is deactivated.
				if (tRoutine.owner.destroyed)
				{
					routines.Remove(tRoutine);
				}
				else if (tRoutine.Ready() && !tRoutine.Step())
				{
					routines.Remove(tRoutine);
				}
			}
		}

		private static bool Live(MonoBehaviour _mb)
		{
			return !_mb.destroyed && _mb.gameObject.inScene && _mb.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Calls a method without parameters, private or not, when the component has it.
		/// </summary>
		internal static void Call(Component _comp, string _method)
		{
			for (Type tType = _comp.GetType(); tType != null; tType = tType.BaseType)
			{
				MethodInfo tInfo = tType.GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (tInfo != null)
				{
					try
					{
						tInfo.Invoke(_comp, null);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					return;
				}
			}
		}
	}
}
