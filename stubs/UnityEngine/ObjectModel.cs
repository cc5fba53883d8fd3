// Stand-in for Unity's object model (plain, not the real engine): Object, GameObject, Component, Behaviour, MonoBehaviour, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable 660, 661
namespace UnityEngine
{
	public class Object
	{
		internal string nm = "";
		internal bool dead;

		public string name
		{
			get { Component c = this as Component; return c != null && c.go != null ? c.go.nm : nm; }
			set { Component c = this as Component; if (c != null && c.go != null) c.go.nm = value; else nm = value; }
		}
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = (object)x == null || x.dead, yn = (object)y == null || y.dead;
			return xn || yn ? xn && yn : ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !(exists == null); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj != null) Engine.doomed.Add(new KeyValuePair<Object, double>(obj, Time.t + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.go;
			if (g != null) g.keep = true;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in Engine.objects)
			{
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.comps) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}

		// Destroys right away (OnDestroy sent); Destroy() calls this at the end of the frame.
		internal static void Kill(Object o)
		{
			if (o == null) return;
			if (o is GameObject g)
			{
				foreach (Component c in g.comps.ToArray()) if (c is MonoBehaviour b && b.awoken) Engine.Call(b, "OnDestroy", null, false);
				foreach (Transform k in g.tr.kids.ToArray()) Kill(k.go);
				g.tr.SetParentRaw(null);
				foreach (Component c in g.comps) { c.dead = true; if (c is MonoBehaviour b) Engine.behaviours.Remove(b); }
				g.dead = true;
				Engine.objects.Remove(g);
				Engine.prefabs.Remove(g);
			}
			else if (o is Transform) Debug.LogError("Destroying a Transform is not allowed: destroy its GameObject instead.");
			else if (o is Component c)
			{
				if (c is MonoBehaviour b && b.awoken) Engine.Call(b, "OnDestroy", null, false);
				c.go.comps.Remove(c);
				c.dead = true;
				if (c is MonoBehaviour mb) Engine.behaviours.Remove(mb);
			}
			else o.dead = true;
		}

		// Deep copy of the hierarchy of a GameObject or component; returns the copy of `original`.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			List<Component> from = new List<Component>(), made = new List<Component>();
			GameObject root = CopyTree(src, null, map, from, made);
			root.nm = src.nm + "(Clone)";
			root.tr.lp = position;
			root.tr.lr = rotation;
			for (int i = 0; i < made.Count; i++)
			{
				CopyFields(from[i], made[i], map, 0);
				if (from[i] is Behaviour b) ((Behaviour)made[i]).en = b.en;
			}
			Engine.Adopt(made);
			return map[original];
		}

		static GameObject CopyTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<Component> from, List<Component> made)
		{
			var g = new GameObject(s.nm) { tag = s.tag, layer = s.layer };
			map[s] = g;
			map[s.tr] = g.tr;
			g.tr.lp = s.tr.lp; g.tr.lr = s.tr.lr; g.tr.ls = s.tr.ls;
			g.tr.SetParentRaw(parent);
			foreach (Component c in s.comps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				g.comps.Add(n);
				map[c] = n;
				from.Add(c);
				made.Add(n);
			}
			foreach (Transform k in s.tr.kids) CopyTree(k.go, g.tr, map, from, made);
			return g;
		}

		// Game scripts and plain [Serializable] classes: public or [SerializeField] fields of serializable types.
		// UnityEngine's own types: every instance field (the Component base fields excepted).
		static void CopyFields(object s, object d, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = s.GetType(); t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool all = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (all || Serialized(f)) f.SetValue(d, Clone(f.GetValue(s), map, depth));
			}
		}

		static bool Serialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerialType(f.FieldType);
		}

		static bool SerialType(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && SerialType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerialType(t.GetGenericArguments()[0]);
			return PlainCopied(t);
		}

		static bool PlainCopied(Type t)
		{
			if (!t.IsClass || t.IsArray || typeof(Object).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
			if (t.Assembly == typeof(Object).Assembly) return t.Namespace == "UnityEngine";
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.Assembly.GetName().Name.StartsWith("System");
		}

		static object Clone(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object c) ? c : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				var n = (Array)a.Clone();
				if (a.Rank == 1) for (int i = 0; i < a.Length; i++) n.SetValue(Clone(a.GetValue(i), map, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(Clone(e, map, depth));
				return l;
			}
			if (depth < 8 && PlainCopied(t))
			{
				object n = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(v, n, map, depth + 1);
				return n;
			}
			return v;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool keep, prefab;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject(string name)
		{
			nm = name;
			tr = new Transform { go = this };
			comps.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return tr; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.type != null && GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(componentType);
			c.go = this;
			comps.Add(c);
			Engine.Adopt(new List<Component> { c });
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type) return c;
			return null;
		}
		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			for (int i = 0; c == null && i < tr.kids.Count; i++) c = tr.kids[i].go.GetComponentInChildren(type);
			return c;
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject g in Tree()) foreach (Component c in g.comps) if (c is T x) found.Add(x);
			return found.ToArray();
		}
		internal List<GameObject> Tree()
		{
			var list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++) foreach (Transform k in list[i].tr.kids) list.Add(k.go);
			return list;
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true, options, false); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options, false); }
		public void BroadcastMessage(string methodName) { Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage(string methodName, object parameter) { Engine.Send(this, methodName, parameter, true, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Engine.Send(this, methodName, parameter, true, options, true); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options, true); }

		public static GameObject Find(string name)
		{
			// Only a whole name matches here; Unity's Find also accepts a path through the
			// hierarchy, such as "Parent/Child".
			foreach (GameObject g in Engine.objects) if (g.nm == name) return g;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// Any tag that no object carries gives null in this stub, unlike Unity, which throws
			// for a tag that is not defined in its tag list.
			foreach (GameObject g in Engine.objects) if (g.tag == tag) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go?.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public AudioSource audio { get { return go.audio; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public Component GetComponentInChildren(Type type) { return go.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return go.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { go.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { go.BroadcastMessage(methodName, parameter, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable to the script when
		/// enabled changes.
		/// </summary>
		public bool enabled { get { return en; } set { en = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}
}
