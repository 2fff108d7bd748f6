// Stand-in for the Unity engine's player loop (the engine itself is not rebuilt): the host builds
// a scene, and this runs its scripts' messages, coroutines, frames, clicks and keys as the engine
// would, at 60 frames a second.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		// Builds the objects of a build index, as the scene file would; set by the host.
		public static Action<int> BuildScene;
		public static int SceneIndex { get; private set; } = -1;
		public static bool QuitRequested { get; internal set; }
		public static IReadOnlyList<GameObject> SceneObjects => Objects;

		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static bool Loading;
		internal static int FrameCount;
		internal static double Now;
		internal static AsyncOperation PendingLoad;
		internal static int PendingScene;

		static readonly List<Routine> Routines = new List<Routine>();
		static readonly List<GameObject> Clicks = new List<GameObject>();
		static bool escapePending;

		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public int Frame;
			public double ResumeAt;
		}

		/// <summary>Puts the engine and every stand-in back to the state of a new run.</summary>
		public static void Reset()
		{
			Objects.Clear();
			Routines.Clear();
			Clicks.Clear();
			SceneIndex = -1;
			QuitRequested = false;
			FrameCount = 0;
			Now = 0;
			PendingLoad = null;
			escapePending = false;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			AudioListener.pause = false;
			PlayerPrefs.Load();
			MasterServer.Reset();
			Network.ConnectedHost = null;
			AndroidJavaClass.ResetDevice();
			Facebook.Unity.FB.Reset();
			GoogleMobileAds.Api.InterstitialAd.Shown = 0;
		}

		/// <summary>Replaces the scene's objects with those of a build index, then wakes them.</summary>
		public static void LoadScene(int index)
		{
			Objects.Clear();
			Routines.Clear();
			Clicks.Clear();
			SceneIndex = index;
			Loading = true;
			try {
				BuildScene(index);
			} finally {
				Loading = false;
			}
			foreach (GameObject go in Objects.ToArray()) {
				if (go.activeInHierarchy) {
					Wake(go, false);
				}
			}
		}

		/// <summary>Queues a click on the named object for the next frame, if it can take one.</summary>
		public static bool Click(string name)
		{
			GameObject go = Objects.FirstOrDefault(o => o.name == name && Clickable(o));
			if (go != null) {
				Clicks.Add(go);
			}
			return go != null;
		}

		/// <summary>Calls the public method without arguments of the first script on the named object
		/// that has one, as a button whose On Click names them does; false if there is none.</summary>
		public static bool Call(string name, string method)
		{
			MonoBehaviour script = Objects.FirstOrDefault(o => o.name == name)?.components.OfType<MonoBehaviour>()
				.FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
			script?.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
			return script != null;
		}

		public static void PressEscape()
		{
			escapePending = true;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) {
				Frame();
			}
		}

		public static void Frame()
		{
			FrameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Now += Time.deltaTime;
			Input.escapeDown = escapePending;
			escapePending = false;
			foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			foreach (GameObject go in Clicks.ToArray().Where(Clickable)) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) {
					Send(b, "OnMouseDown");
				}
			}
			Clicks.Clear();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) {
				Send(b, "Update");
			}
			foreach (Routine r in Routines.ToArray()) {
				if (!r.Owner.gameObject.activeInHierarchy || !Objects.Contains(r.Owner.gameObject)) {
					Routines.Remove(r);
				} else if (Ready(r) && !Step(r)) {
					Routines.Remove(r);
				}
			}
			Input.escapeDown = false;
			if (PendingLoad != null && PendingLoad.allowSceneActivation) {
				AsyncOperation done = PendingLoad;
				PendingLoad = null;
				LoadScene(PendingScene);
				done.isDone = true;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { Owner = owner, Body = body };
			if (Step(r)) {
				Routines.Add(r);
			}
		}

		// Calls Awake on the object's behaviours that have not had it; with children, on the
		// active children too, as an object that becomes active wakes its hierarchy.
		internal static void Wake(GameObject go, bool children)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray().Where(b => !b.awoken)) {
				b.awoken = true;
				Send(b, "Awake");
			}
			if (children) {
				foreach (Transform child in go.transform.children.Where(c => c.gameObject.activeInHierarchy)) {
					Wake(child.gameObject, true);
				}
			}
		}

		static bool Clickable(GameObject go)
		{
			BoxCollider2D collider = go.GetComponent<BoxCollider2D>();
			return go.activeInHierarchy && collider != null && collider.enabled && Objects.Contains(go);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled && b.gameObject.activeInHierarchy && Objects.Contains(b.gameObject));
		}

		static bool Step(Routine r)
		{
			if (!r.Body.MoveNext()) {
				return false;
			}
			r.Frame = FrameCount;
			if (r.Body.Current is WaitForSeconds wait) {
				r.ResumeAt = Now + wait.seconds;
			}
			return true;
		}

		static bool Ready(Routine r)
		{
			switch (r.Body.Current) {
			case WaitForSeconds _:
				return Now >= r.ResumeAt - 1e-6;
			case WWW www:
				return www.Finish() && FrameCount > r.Frame;
			case AsyncOperation operation:
				return operation.isDone;
			default:
				return FrameCount > r.Frame;
			}
		}

		static void Send(MonoBehaviour b, string message)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) {
				return;
			}
			try {
				if (method.Invoke(b, null) is IEnumerator routine) {
					StartRoutine(b, routine);
				}
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
