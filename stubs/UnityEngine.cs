// A plain stand-in for the Unity 4 engine, not the engine: only the members that the game's scripts,
// the example and the tests call. Nothing is drawn and no physics runs; the host builds a scene's
// objects in code, plays it with Host.Frame() and sends the physics events with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject {
		internal static List<GameObject> scene=new List<GameObject>();
		internal List<Component> components=new List<Component>();
		public string name;
		public string tag="Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name=name;
			activeSelf=true;
			transform=AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf=value; }

		/// <summary>Calls the new component's Awake at once, as Unity does.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T component=new T { gameObject=this };
			components.Add(component);
			Host.Call(component,"Awake",null);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>An active object by path: "a/b" is b whose parent is a.</summary>
		public static GameObject Find(string path) {
			string[] names=path.Split('/');
			return scene.Find(g => g.activeSelf && Named(g.transform,names,names.Length-1));
		}

		static bool Named(Transform t,string[] names,int i) {
			return t!=null && t.name==names[i] && (i==0 || Named(t.parent,names,i-1));
		}

		public static GameObject FindWithTag(string tag) { return scene.Find(g => g.activeSelf && g.tag==tag); }

		/// <summary>Calls the named method, public or not, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName,object value=null) {
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Host.Call(b,methodName,value);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>This object's components first, then those of its descendants.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation=Quaternion.identity;
		public Vector3 localScale=Vector3.one;
		internal List<Transform> children=new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform!=null) parentTransform.children.Remove(this);
				parentTransform=value;
				if(value!=null) value.children.Add(this);
			}
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation*direction; }
		public void LookAt(Transform target) { rotation=Quaternion.LookRotation(target.position-position); }
	}

	public class Behaviour : Component {
		public bool enabled=true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the named IEnumerator method to its first yield; Host.Frame resumes it.</summary>
		public void StartCoroutine(string methodName) {
			Host.Resume(new Host.Routine { steps=(IEnumerator)Host.Call(this,methodName,null) });
		}
	}

	/// <summary>Not a Unity API: the host's frame step, and the coroutines of the loaded scene.</summary>
	public static class Host {
		internal class Routine { public IEnumerator steps; public int frame; public float until; }
		static List<Routine> routines=new List<Routine>();
		static int frame;
		static bool playing;

		/// <summary>Start where not yet run, Update, LateUpdate; then time advances and coroutines resume.</summary>
		public static void Frame() {
			frame++;
			playing=true;
			try {
				Each(b => { if(!b.started) { b.started=true; Call(b,"Start",null); } });
				Each(b => Call(b,"Update",null));
				Each(b => Call(b,"LateUpdate",null));
				Time.time+=Time.deltaTime*Time.timeScale;
				foreach(Routine r in routines.ToArray())
					if(routines.Contains(r) && r.frame<frame && r.until<=Time.time) Resume(r);
			}
			finally {
				playing=false;
				Input.mouseButtonDown=-1;
				Input.keyUp=KeyCode.None;
				Unload();
			}
		}

		static void Each(Action<MonoBehaviour> call) {
			foreach(GameObject g in GameObject.scene.ToArray())
				if(g.activeSelf)
					foreach(MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
						if(b.enabled) call(b);
		}

		internal static void Resume(Routine r) {
			routines.Remove(r);
			if(!r.steps.MoveNext()) return;
			WaitForSeconds wait=r.steps.Current as WaitForSeconds;
			r.frame=frame;
			r.until=Time.time+(wait==null ? 0f : wait.seconds);
			routines.Add(r);
		}

		/// <summary>A level asked for empties the scene: at the frame's end if a script asks, as in Unity.</summary>
		internal static void Unload() {
			if(playing || !Application.loading) return;
			Application.loading=false;
			GameObject.scene.Clear();
			routines.Clear();
		}

		internal static object Call(Component target,string methodName,object value) {
			MethodInfo m=target.GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			return m==null ? null : m.Invoke(target,BindingFlags.DoNotWrapExceptions,null,m.GetParameters().Length==0 ? null : new[] { value },null);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x,float y,float z) { this.x=x; this.y=y; this.z=z; }
		public static readonly Vector3 up=new Vector3(0f,1f,0f), down=new Vector3(0f,-1f,0f), forward=new Vector3(0f,0f,1f), one=new Vector3(1f,1f,1f);
		public float magnitude { get { return (float)Math.Sqrt(x*x+y*y+z*z); } }
		public static Vector3 operator+(Vector3 a,Vector3 b) { return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z); }
		public static Vector3 operator-(Vector3 a,Vector3 b) { return a+-b; }
		public static Vector3 operator-(Vector3 a) { return a*-1f; }
		public static Vector3 operator*(Vector3 a,float d) { return new Vector3(a.x*d,a.y*d,a.z*d); }
		public static Vector3 Lerp(Vector3 a,Vector3 b,float t) { return a+(b-a)*Math.Clamp(t,0f,1f); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x,float y,float z,float w) { this.x=x; this.y=y; this.z=z; this.w=w; }
		public static readonly Quaternion identity=new Quaternion(0f,0f,0f,1f);

		/// <summary>Turns by the yaw, then the pitch, that face forward, with no roll.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			double yaw=Math.Atan2(forward.x,forward.z)/2, pitch=-Math.Atan2(forward.y,Math.Sqrt(forward.x*forward.x+forward.z*forward.z))/2;
			return new Quaternion((float)(Math.Cos(yaw)*Math.Sin(pitch)),(float)(Math.Sin(yaw)*Math.Cos(pitch)),
				(float)(-Math.Sin(yaw)*Math.Sin(pitch)),(float)(Math.Cos(yaw)*Math.Cos(pitch)));
		}

		public static Vector3 operator*(Quaternion q,Vector3 v) {
			Vector3 u=new Vector3(q.x,q.y,q.z), t=Cross(u,v)*2f;
			return v+t*q.w+Cross(u,t);
		}

		static Vector3 Cross(Vector3 a,Vector3 b) { return new Vector3(a.y*b.z-a.z*b.y,a.z*b.x-a.x*b.z,a.x*b.y-a.y*b.x); }
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red=new Color { r=1f, a=1f };
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin,Vector3 direction) { this.origin=origin; this.direction=direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Mathf {
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Physics {
		public static bool Raycast(Ray ray,out RaycastHit hitInfo) { return Raycast(ray.origin,ray.direction,out hitInfo,float.PositiveInfinity); }

		/// <summary>The nearest enabled BoxCollider (an axis-aligned box) hit, but not one the ray starts in.</summary>
		public static bool Raycast(Vector3 origin,Vector3 direction,out RaycastHit hitInfo,float maxDistance) {
			hitInfo=new RaycastHit { distance=maxDistance };
			Vector3 d=direction*(1f/direction.magnitude);
			foreach(GameObject g in GameObject.scene) {
				BoxCollider box=g.GetComponent<BoxCollider>();
				float near;
				if(g.activeSelf && box!=null && box.enabled && Enters(origin-g.transform.position,d,box.size*0.5f,out near) && near<=hitInfo.distance)
					hitInfo=new RaycastHit { collider=box, distance=near };
			}
			return hitInfo.collider!=null;
		}

		static bool Enters(Vector3 o,Vector3 d,Vector3 half,out float near) {
			float far=float.PositiveInfinity;
			near=float.NegativeInfinity;
			return Slab(o.x,d.x,half.x,ref near,ref far) && Slab(o.y,d.y,half.y,ref near,ref far) && Slab(o.z,d.z,half.z,ref near,ref far) && near>=0f && near<=far;
		}

		static bool Slab(float o,float d,float half,ref float near,ref float far) {
			if(d==0f) return Math.Abs(o)<=half;
			near=Math.Max(near,Math.Min((-half-o)/d,(half-o)/d));
			far=Math.Min(far,Math.Max((-half-o)/d,(half-o)/d));
			return true;
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider {
		public Vector3 size=Vector3.one;
	}

	/// <summary>Filled by the host when it sends OnCollisionEnter or OnCollisionExit.</summary>
	public class Collision {
		public Collider collider;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.scene.Select(g => g.camera).FirstOrDefault(c => c!=null && c.enabled && c.gameObject.activeSelf && c.tag=="MainCamera"); }
		}

		/// <summary>One pixel is one world unit across the camera's view; the ray points along its forward.</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position+transform.rotation*new Vector3(position.x,position.y,0f),transform.rotation*Vector3.forward);
		}
	}

	public class AudioClip { }

	/// <summary>Plays nothing; records each clip asked for.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public List<AudioClip> played=new List<AudioClip>();
		public void Play() { played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	/// <summary>Plays nothing; records each animation asked for, null for the default one.</summary>
	public class Animation : Behaviour {
		public List<string> played=new List<string>();
		public void Play() { played.Add(null); }
		public void Play(string animation) { played.Add(animation); }
	}

	public class Texture { }

	public class Material {
		public Texture mainTexture;
	}

	public class Renderer : Behaviour {
		public Material material=new Material();
	}

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component {
		public string text;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds=seconds; }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum KeyCode { None=0, Escape=27 }

	public static class Application {
		public static int loadedLevel;
		/// <summary>The level last asked for by name; null after a load by index.</summary>
		public static string loadedLevelName;
		public static RuntimePlatform platform=RuntimePlatform.LinuxPlayer;
		internal static bool loading;

		public static void LoadLevel(int index) {
			loadedLevel=index;
			Load(null);
		}

		public static void LoadLevel(string name) { Load(name); }

		static void Load(string name) {
			loadedLevelName=name;
			Debug.Log("LoadLevel "+(name ?? loadedLevel.ToString()));
			loading=true;
			Host.Unload();
		}
	}

	public static class Time {
		public static float timeScale=1f, time, deltaTime=0.02f;
	}

	/// <summary>The host sets this frame's pointer, the mouse button pressed and the key released.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static int mouseButtonDown=-1;
		public static KeyCode keyUp;
		public static bool GetMouseButtonDown(int button) { return button==mouseButtonDown; }
		public static bool GetKeyUp(KeyCode key) { return key==keyUp; }
	}

	public static class PlayerPrefs {
		static Dictionary<string,int> ints=new Dictionary<string,int>();
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key,int value) { ints[key]=value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start,Vector3 dir,Color color) { }
	}

	/// <summary>Draws nothing; records each line as its two ends.</summary>
	public static class Gizmos {
		public static List<Vector3[]> lines=new List<Vector3[]>();
		public static void DrawLine(Vector3 from,Vector3 to) { lines.Add(new[] { from, to }); }
	}

	/// <summary>No Java here: each call is printed and recorded; its result stands for the Java object.</summary>
	public class AndroidJavaObject {
		public static List<string> calls=new List<string>();
		protected string javaName;
		internal AndroidJavaObject(string javaName) { this.javaName=javaName; }
		public void Call(string methodName) { Record(methodName); }

		protected AndroidJavaObject Record(string methodName) {
			Debug.Log("Java call "+javaName+"."+methodName);
			calls.Add(javaName+"."+methodName);
			return new AndroidJavaObject(javaName+"."+methodName+"()");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string methodName) { return (T)(object)Record(methodName); }
	}
}
