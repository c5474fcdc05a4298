// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and sphere Colliders, with the lifecycle messages that the frame loop (Engine) sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject or Component can be cloned here; any other Object fails the cast,
			// whereas Unity also clones assets such as ScriptableObjects.
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject clone = CloneTree(source, map);
			foreach (var pair in map)
				if (pair.Value is Component && !(pair.Value is Transform))
					Remap(pair.Value, map);
			foreach (var o in map.Values)
				if (o is GameObject && !ReferenceEquals(o, clone)) ((GameObject)o).asset = false;
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.asset = false;
			clone.Refresh();
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject(source.name, true);
			go.activeSelfValue = source.activeSelf;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				// MemberwiseClone copies every field, private and non-serialized ones included,
				// whereas Unity's Instantiate copies only serialized fields and leaves the rest at
				// their defaults.
				var copy = (Component)c.MemberwiseClone();
				go.Attach(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		// References that lead inside the clone are pointed at the clone's parts; lists and arrays are copied.
		static void Remap(object component, Dictionary<object, object> map)
		{
			for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(component);
					if (v is Array array)
					{
						var copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
							copy.SetValue(MapValue(copy.GetValue(i), map), i);
						f.SetValue(component, copy);
					}
					else if (v is IList list && v.GetType().IsGenericType)
					{
						var copy = (IList)Activator.CreateInstance(v.GetType());
						foreach (var item in list)
							copy.Add(MapValue(item, map));
						f.SetValue(component, copy);
					}
					else if (v is Object)
						f.SetValue(component, MapValue(v, map));
				}
			}
		}

		static object MapValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			return v != null && map.TryGetValue(v, out mapped) ? mapped : v;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Marks the hierarchy's root even for a child object; Unity accepts only root objects
			// and just warns for a child.
			go.transform.root.gameObject.dontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var go in GameObject.all.ToArray())
			{
				if (!go.inScene || !go.activeInHierarchy) continue;
				if (go is T) found.Add((T)(Object)go);
				foreach (var c in go.components)
					if (c is T) found.Add((T)(Object)c);
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool asset;
		internal bool dontDestroy;
		Transform transformValue;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			asset = asAsset;
			transformValue = new Transform();
			Attach(transformValue);
			all.Add(this);
		}

		public Transform transform { get { return transformValue; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			Refresh();
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			c.destroyed = false;
			components.Add(c);
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.ResetState();
				MonoBehaviour.all.Add(mb);
			}
		}

		// Sends Awake/OnEnable or OnDisable to this object and its children as their state now asks.
		internal void Refresh()
		{
			bool on = inScene && activeInHierarchy;
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Refresh(on);
			foreach (var child in transform.children.ToArray())
				child.gameObject.Refresh();
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T));
			InitSerializedFields(c);
			Attach(c);
			Refresh();
			return c;
		}

		// As the engine's serializer does, public lists, arrays and strings are never null.
		static void InitSerializedFields(object c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!f.IsPublic || f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity also reads a name containing '/' as a path
			// through the hierarchy.
			foreach (var go in all)
				if (go.name == name && go.inScene && go.activeInHierarchy) return go;
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }
		void Send(string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (var c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && MonoBehaviour.FindMethod(mb.GetType(), methodName) != null)
				{
					received = true;
					mb.Call(methodName, value, hasValue);
				}
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				// Inactive objects are searched too; Unity's GetComponentInParent without
				// includeInactive returns only components on active GameObjects.
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(transform, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			foreach (var c in t.gameObject.components)
				if (c is T) found.Add((T)(object)c);
			foreach (var child in t.children)
				Collect(child, found, includeInactive);
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				enabledValue = value;
				if (this is MonoBehaviour && gameObject != null) ((MonoBehaviour)this).Refresh(gameObject.inScene && gameObject.activeInHierarchy);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static List<MonoBehaviour> all = new List<MonoBehaviour>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal bool awoken, onEnabled, started;

		internal void ResetState()
		{
			awoken = onEnabled = started = false;
		}

		internal void Refresh(bool gameObjectOn)
		{
			if (destroyed) return;
			if (gameObjectOn && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			bool want = !destroyed && enabled && gameObject.inScene && gameObject.activeInHierarchy;
			if (want && !onEnabled)
			{
				onEnabled = true;
				Call("OnEnable");
			}
			else if (!want && onEnabled)
			{
				onEnabled = false;
				Call("OnDisable");
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message or method by name; an exception is reported and the frame goes on, as in the engine.
		internal object Call(string name, object value = null, bool hasValue = false)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m == null) return null;
			try
			{
				var parameters = m.GetParameters();
				object[] args = new object[parameters.Length];
				if (parameters.Length == 1)
				{
					Type p = parameters[0].ParameterType;
					args[0] = value == null || p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p, System.Globalization.CultureInfo.InvariantCulture);
				}
				return m.Invoke(this, args);
			}
			catch (Exception e)
			{
				Engine.Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == (object)this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = Call(methodName, value, value != null) as IEnumerator;
			return routine == null ? null : Start(routine, methodName);
		}
		Coroutine Start(IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
			Engine.Step(c);
			if (!c.done) Engine.coroutines.Add(c);
			return c;
		}
		public void StopCoroutine(string methodName)
		{
			foreach (var c in Engine.coroutines)
				if (c.owner == (object)this && c.methodName == methodName) c.done = true;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentValue;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return parentValue; } set { SetParent(value); } }
		public Transform root { get { return parentValue == null ? this : parentValue.root; } }
		public Vector3 position
		{
			// Composes parent rotations and offsets only; with no scale here, a scaled parent
			// never stretches child offsets as it does in Unity.
			get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * localPosition; }
			set { localPosition = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position); }
		}
		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			gameObject.Refresh();
		}

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			if (d.magnitude > 0f) rotation = Quaternion.LookRotation(d);
		}
	}

	// A sphere trigger: the frame loop sends OnTriggerEnter/OnTriggerExit when two start or stop overlapping.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}
}
