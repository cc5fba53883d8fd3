// Stand-in for Unity's player loop (plain, not the real engine): messages by reflection, coroutines, and the deterministic frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int frame;          // may resume from this frame on
		internal double until;       // and once game time reaches this
		internal Coroutine awaited;  // or when this one ends
		internal List<Coroutine> waiters = new List<Coroutine>();
	}

	public static class Engine
	{
		/// <summary>
		/// Every frame advances time by exactly this step, however much real time passes; in Unity,
		/// deltaTime follows the real time between frames.
		/// </summary>
		public const float FrameStep = 0.02f;
		public static int frameCount;
		internal static List<GameObject> objects = new List<GameObject>(), prefabs = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<MonoBehaviour> sleepers = new List<MonoBehaviour>();
		static int building;
		static Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		public static void Reset()
		{
			foreach (GameObject g in objects) Forget(g);
			foreach (GameObject g in prefabs) Forget(g);
			objects.Clear(); prefabs.Clear(); behaviours.Clear(); doomed.Clear(); routines.Clear(); sleepers.Clear();
			building = 0; frameCount = 0;
			Time.Reset(); Input.Reset(); GUI.Reset(); Application.Reset(); Random.Reseed();
		}
		static void Forget(GameObject g)
		{
			g.dead = true;
			foreach (Component c in g.comps) c.dead = true;
		}

		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			MonoBehaviour[] wake = sleepers.ToArray();
			sleepers.Clear();
			foreach (MonoBehaviour b in wake) Wake(b);
		}

		public static GameObject MakePrefab(GameObject go)
		{
			go.tr.SetParentRaw(null);
			foreach (GameObject g in go.Tree())
			{
				g.prefab = true;
				objects.Remove(g);
				if (!prefabs.Contains(g)) prefabs.Add(g);
				foreach (Component c in g.comps) if (c is MonoBehaviour b) behaviours.Remove(b);
			}
			return go;
		}

		// New components of live objects: registered, then Awake (after the build when building).
		internal static void Adopt(List<Component> cs)
		{
			var fresh = new List<MonoBehaviour>();
			foreach (Component c in cs) if (c is MonoBehaviour b && !c.go.prefab) { behaviours.Add(b); fresh.Add(b); }
			if (building > 0) sleepers.AddRange(fresh);
			else foreach (MonoBehaviour b in fresh) Wake(b);
		}
		static void Wake(MonoBehaviour b)
		{
			if (b == null || b.awoken || b.go.prefab) return;
			b.awoken = true;
			Call(b, "Awake", null, false);
		}

		public static void Run(float seconds)
		{
			double end = Time.rt + seconds - 1e-6;
			while (Time.rt < end) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.rt += Exact(FrameStep);
			Time.dt = FrameStep * Time.scale;
			Time.t += Exact(FrameStep) * Time.scale;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b != null && b.en && b.awoken && !b.started) { b.started = true; Call(b, "Start", null, false); }
			while (Time.fdt > 0 && Time.ft + Exact(Time.fdt) <= Time.t + 1e-6)
			{
				Time.ft += Exact(Time.fdt);
				Time.inFixed = true;
				try { Each("FixedUpdate"); Physics.Simulate(Time.fdt); }
				finally { Time.inFixed = false; }
			}
			Each("Update");
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done) continue;
				if (co.owner == null) End(co);
				else if (co.awaited == null && frameCount >= co.frame && Time.t + 1e-6 >= co.until) Step(co);
			}
			Each("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is sent once per frame here; Unity sends it at least twice a frame, for layout
			// and repaint, and once more for each input event.
			Each("OnGUI");
			for (int i = 0; i < doomed.Count;)
			{
				if (doomed[i].Value > Time.t + 1e-6) { i++; continue; }
				Object o = doomed[i].Key;
				doomed.RemoveAt(i);
				Object.Kill(o);
			}
			Input.EndFrame();
			Application.LoadPending();
		}
		// Steps as the decimal numbers they are meant to be (0.02, not 0.0199999995), so long runs do not drift.
		static double Exact(float f) { return Math.Round((double)f, 7); }
		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b != null && b.started && b.en) Call(b, message, null, false);
		}

		// Application.LoadLevel at the end of a frame: what is not kept goes, the scene is built, OnLevelWasLoaded.
		internal static void Load(Action build, int index)
		{
			foreach (GameObject g in objects.ToArray())
				if (g != null && Kept(g) && g.tr.par != null && !Kept(g.tr.par.go)) g.tr.parent = null;
			foreach (GameObject g in objects.ToArray())
				if (g != null && g.tr.par == null && !Kept(g)) Object.Kill(g);
			Build(build);
			Time.lvl = Time.t;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b != null && b.en && b.awoken) Call(b, "OnLevelWasLoaded", index, true);
		}
		static bool Kept(GameObject g) { return g.keep || g.tr.par != null && Kept(g.tr.par.go); }

		internal static void Send(GameObject g, string name, object arg, bool hasArg, SendMessageOptions options, bool broadcast)
		{
			bool got = false;
			foreach (GameObject o in broadcast ? g.Tree() : new List<GameObject> { g })
				foreach (Component c in o.comps.ToArray())
					if (c is MonoBehaviour b && b != null) got |= Call(b, name, arg, hasArg);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError((broadcast ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
		}

		// Calls the method `name` (public or not, on the class or a base) with no parameter or the one argument.
		internal static bool Call(MonoBehaviour b, string name, object arg, bool hasArg)
		{
			if (!methods.TryGetValue((b.GetType(), name), out MethodInfo[] ms))
			{
				ms = new MethodInfo[2];
				for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int n = m.GetParameters().Length;
						if (m.Name == name && n < 2 && !m.IsGenericMethodDefinition && ms[n] == null) ms[n] = m;
					}
				methods[(b.GetType(), name)] = ms;
			}
			MethodInfo f = ms[0];
			if (hasArg && ms[1] != null)
			{
				Type p = ms[1].GetParameters()[0].ParameterType;
				if (arg == null ? !p.IsValueType : p.IsInstanceOfType(arg)) f = ms[1];
			}
			if (f == null) return false;
			object r;
			try { r = f.Invoke(b, f == ms[1] ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return true; }
			if (r is IEnumerator routine) StartRoutine(b, routine);
			return true;
		}

		// As Unity does, a script's exception is logged and the frame goes on.
		static void Report(Exception e)
		{
			string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + at);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, done = routine == null };
			if (co.done) return co;
			co.stack.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}

		// Runs the coroutine up to its next wait: null/other -> next frame, WaitForSeconds -> game time,
		// IEnumerator -> nested (runs now), Coroutine -> until that one ends.
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner == null || co.stack.Count == 0) { End(co); return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report(e); End(co); return; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				co.frame = frameCount + 1;
				co.until = 0;
				if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
				if (y is Coroutine c)
				{
					if (c.done) continue;
					co.awaited = c;
					c.waiters.Add(co);
				}
				else if (y is WaitForSeconds w) co.until = Time.t + w.seconds;
				return;
			}
		}
		static void End(Coroutine co)
		{
			co.done = true;
			routines.Remove(co);
			foreach (Coroutine w in co.waiters)
				if (w.awaited == co) { w.awaited = null; Step(w); }
		}
	}
}
