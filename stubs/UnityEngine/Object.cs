// Stand-in for the Unity engine (the host, not rebuilt): objects, components and the frame loop,
// with only the members that src/ and stubs/ call, plus Engine and Prefab for the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class SerializeField : Attribute {
	}

	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Alive(Object o){ return !ReferenceEquals(o, null) && !o.destroyed; }
		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b){ return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public static implicit operator bool(Object o){ return Alive(o); }

		public static void Destroy(Object o){ Engine.doomed.Add(o); }
		public static void DestroyObject(Object o){ Destroy(o); }
		public static void DontDestroyOnLoad(Object o){ ((GameObject)o).kept = true; }
		public static Object FindObjectOfType(Type type){
			return Engine.objects.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject copy = ((Prefab)original).build();
			copy.transform.position = position;
			return copy;
		}
	}

	/// <summary>What the host registers in Resources in place of an editor prefab: it builds a copy.</summary>
	public class Prefab : Object {
		public Func<GameObject> build;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake");
			return component;
		}
		public T GetComponent<T>(){ return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>(){ return components.OfType<T>().ToArray(); }
		public static GameObject FindWithTag(string tag){ return Engine.objects.Find(g => g.tag == tag); }
		public void SendMessage(string methodName){
			foreach(Component component in components.ToArray()) component.Call(methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName){ gameObject.SendMessage(methodName); }

		// Calls the named method, of any visibility, declared on the class or a base; an exception
		// is logged and the frame goes on, as in the engine.
		internal void Call(string methodName){
			for(Type type = GetType(); type != typeof(Component); type = type.BaseType){
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if(method == null) continue;
				try { method.Invoke(this, null); } catch(TargetInvocationException e) { Debug.LogError(e.InnerException); }
				return;
			}
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal void StartOnce(){
			if(started) return;
			started = true;
			Call("Start");
		}
		public static void print(object message){ Debug.Log(message); }
	}

	public class Renderer : Behaviour {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	/// <summary>Sound is a device: the stand-in prints the clip that it plays.</summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip){ Debug.Log("AudioSource play : " + clip.name); }
	}

	// Art is missing: blank placeholders with a name.
	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	/// <summary>The host's part: builds levels, runs frames and quits.</summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static string nextLevel;
		static GameObject pressed;
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static event Action onQuit;

		public static void Start(string level){
			PlayerPrefs.Load();
			Load(level);
		}

		public static void Frame(float step){
			Time.deltaTime = step;
			Time.frameCount++;
			if(Input.GetMouseButtonDown(0)){
				Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				pressed = hit ? hit.gameObject : null;
				if(pressed) pressed.SendMessage("OnMouseDown");
			}
			if(Input.GetMouseButtonUp(0) && pressed) pressed.SendMessage("OnMouseUp");
			// As in the engine, every script that is there at the frame's start gets Start before
			// any Update; one added during the frame starts before its first Update.
			foreach(GameObject g in objects.ToArray()){
				foreach(MonoBehaviour m in g.GetComponents<MonoBehaviour>()){
					if(m.enabled && !m.destroyed) m.StartOnce();
				}
			}
			foreach(GameObject g in objects.ToArray()){
				foreach(MonoBehaviour m in g.GetComponents<MonoBehaviour>()){
					if(!m.enabled || m.destroyed) continue;
					m.StartOnce();
					m.Call("Update");
				}
			}
			foreach(Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if(nextLevel != null) Load(nextLevel);
			Input.Next();
		}

		public static void Quit(){
			foreach(GameObject g in objects.ToArray()) Kill(g);
			doomed.Clear();
			nextLevel = null;
			PlayerPrefs.Save();
			if(onQuit != null) onQuit();
		}

		static void Load(string level){
			nextLevel = null;
			foreach(GameObject g in objects.ToArray()){
				Transform root = g.transform;
				while(root.parent != null) root = root.parent;
				if(!root.gameObject.kept) Kill(g);
			}
			Application.loadedLevelName = level;
			Action build;
			if(levels.TryGetValue(level, out build)) build();
		}

		static void Kill(Object o){
			if(o.destroyed) return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if(!ReferenceEquals(g, null)){
				objects.Remove(g);
				foreach(GameObject child in objects.ToArray()){
					if(ReferenceEquals(child.transform.parent, g.transform)) Kill(child);
				}
				foreach(Component c in g.components.ToArray()) Kill(c);
			}else{
				Component c = (Component)o;
				c.gameObject.components.Remove(c);
				c.Call("OnDestroy");
			}
		}
	}
}
