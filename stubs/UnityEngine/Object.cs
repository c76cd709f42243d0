// Stand-in for the Unity engine: the object model (objects, components, behaviours, lifecycle,
// messages and coroutines), plain and headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		internal bool keep;
		private string _name = string.Empty;
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if(aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { if((object)obj != null) Engine.pendingDestroy.Add(obj); }

		public static Object FindObjectOfType(Type type)
		{
			foreach(Component c in Engine.components)
				if(!c.destroyed && c.gameObject.active && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if(go != null) go.keep = true;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.GetComponent<AudioSource>(); } }
		public Animation animation { get { return owner.GetComponent<Animation>(); } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs the named IEnumerator method, private too, up to its first yield.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			if(method == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			Coroutine routine = new Coroutine(this, (IEnumerator)method.Invoke(this, null));
			Engine.coroutines.Add(routine);
			routine.Step();
			return routine;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine; WaitForSeconds counts scaled time.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Step()
		{
			frame = Engine.frameCount;
			if(!Engine.Invoke(owner, () => done = !routine.MoveNext())) done = true;
			// Only WaitForSeconds delays the routine; any other yielded value, a Coroutine
			// included, resumes it on the next frame, unlike Unity, which waits until a yielded
			// coroutine has finished.
			if(!done) resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		private bool isActive = true;
		public int layer;
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		/// <summary>The object's own flag, as the 2013 engine kept it: a parent's flag does not carry down.</summary>
		public bool active { get { return isActive; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component
		{
			T component = (T)Activator.CreateInstance(typeof(T));
			component.owner = this;
			components.Add(component);
			Engine.components.Add(component);
			if(!Engine.building && isActive) Engine.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component c in components) if(!c.destroyed && c is T t) return t;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, List<T> found) where T : Component
		{
			if(!go.isActive) return;
			foreach(Component c in go.components) if(!c.destroyed && c is T t) found.Add(t);
			foreach(Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public void SetActiveRecursively(bool state)
		{
			List<GameObject> woken = new List<GameObject>();
			SetActive(this, state, woken);
			if(!Engine.building)
				foreach(Component c in Engine.components.ToArray())
					if(woken.Contains(c.owner)) Engine.Awake(c);
		}

		private static void SetActive(GameObject go, bool state, List<GameObject> woken)
		{
			go.isActive = state;
			if(state) woken.Add(go);
			foreach(Transform child in go.transform.children) SetActive(child.gameObject, state, woken);
		}

		/// <summary>Calls the named method, private too, on every behaviour of an active object.</summary>
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if(!Deliver(methodName) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}

		/// <summary>Calls the method on each behaviour; false when none of them has it.</summary>
		private bool Deliver(string methodName)
		{
			bool received = false;
			if(destroyed || !isActive) return received;
			foreach(Component c in components.ToArray())
				if(!c.destroyed && c is MonoBehaviour && Engine.Call(c, methodName)) received = true;
			return received;
		}

		/// <summary>Sends the message to the object and to its active children, all the way down.</summary>
		public void BroadcastMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> targets = new List<GameObject>();
			Gather(this, targets);
			bool received = false;
			foreach(GameObject go in targets) received |= go.Deliver(methodName);
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver on " + name + "!");
		}

		private static void Gather(GameObject go, List<GameObject> targets)
		{
			if(!go.isActive || go.destroyed) return;
			targets.Add(go);
			foreach(Transform child in go.transform.children) Gather(child.gameObject, targets);
		}

		/// <summary>The names from the root down, as the player prints and finds them.</summary>
		public string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }
	}

	/// <summary>Positions are kept in world space; moving a parent moves its children with it.</summary>
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform _parent;
		private Vector3 _position;

		public Vector3 position
		{
			get { return _position; }
			set
			{
				Vector3 delta = value - _position;
				_position = value;
				foreach(Transform child in children) child.position = child.position + delta;
			}
		}
		/// <summary>The world size of the object's box, used for collider and renderer bounds.</summary>
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if((object)_parent != null) _parent.children.Remove(this);
				_parent = value;
				if((object)value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }

		public Transform FindChild(string childName)
		{
			// Only the name of a direct child is matched, unlike Unity, which also takes a path
			// such as "a/b" that goes down several levels.
			foreach(Transform child in children) if(!child.destroyed && child.name == childName) return child;
			return null;
		}

		public void Translate(Vector3 translation) { position = position + translation; }
	}

	/// <summary>The engine's bookkeeping: live objects in creation order and the lifecycle calls.</summary>
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static int frameCount;
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if(methods.TryGetValue(key, out MethodInfo found)) return found;
			for(Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if(m.Name == name) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>Runs script code; an exception is logged and kept, and the frame goes on.</summary>
		internal static bool Invoke(Component target, Action call)
		{
			try { call(); return true; }
			catch(Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Player.Errors.Add(inner);
				Console.Error.WriteLine(inner.GetType().Name + " in " + target.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
				return false;
			}
		}

		/// <summary>Calls the named method without parameters; false when the component has none.</summary>
		internal static bool Call(Component c, string name)
		{
			MethodInfo method = FindMethod(c.GetType(), name);
			if(method == null || method.GetParameters().Length != 0) return false;
			Invoke(c, () => method.Invoke(c, null));
			return true;
		}

		internal static bool Live(Component c) { return !c.destroyed && c.owner.active; }

		internal static void Awake(Component c)
		{
			if(c is MonoBehaviour mb && !mb.awoken && Live(mb))
			{
				mb.awoken = true;
				// Only Awake is sent when a behaviour becomes live; OnEnable and OnDisable are
				// never sent in this stub, unlike Unity.
				Call(mb, "Awake");
			}
		}

		internal static void AwakeAll()
		{
			building = false;
			for(int i = 0; i < components.Count; i++) Awake(components[i]);
		}

		internal static void Run(string method)
		{
			for(int i = 0; i < components.Count; i++)
			{
				MonoBehaviour mb = components[i] as MonoBehaviour;
				if(mb == null || !Live(mb) || !mb.awoken) continue;
				if(method == "Start")
				{
					if(mb.started) continue;
					mb.started = true;
				}
				else if(!mb.started) continue;
				Call(mb, method);
			}
		}

		internal static void StepCoroutines()
		{
			foreach(Coroutine routine in coroutines.ToArray())
			{
				if(routine.done || routine.frame == frameCount) continue;
				if(routine.owner.destroyed) { routine.done = true; continue; }
				// A coroutine whose object is inactive is only held here and goes on when the
				// object is active again, unlike Unity, which stops a behaviour's coroutines when
				// its object is deactivated.
				if(routine.owner.gameObject.active && Time.time >= routine.resumeAt) routine.Step();
			}
			coroutines.RemoveAll(r => r.done);
		}

		internal static void DestroyNow(Object obj)
		{
			if(obj.destroyed) return;
			// No OnDestroy message is sent to behaviours destroyed here, unlike Unity.
			obj.destroyed = true;
			if(obj is GameObject go)
			{
				foreach(Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach(Component c in go.components) c.destroyed = true;
				components.RemoveAll(c => c.owner == go);
				objects.Remove(go);
				if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if(obj is Component c)
			{
				c.owner.components.Remove(c);
				components.Remove(c);
			}
		}

		internal static void EndOfFrame()
		{
			Object[] doomed = pendingDestroy.ToArray();
			pendingDestroy.Clear();
			foreach(Object obj in doomed) DestroyNow(obj);
		}

		internal static bool Kept(GameObject go)
		{
			for(Transform t = go.transform; t != null; t = t.parent) if(t.gameObject.keep) return true;
			return false;
		}
	}
}
