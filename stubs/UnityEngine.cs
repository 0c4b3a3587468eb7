// Stand-in for the Unity engine: the members that the scripts call, and the frame loop (Engine).
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object {
	/// <summary>
	/// Only a null check; Unity's conversion also gives false for destroyed objects.
	/// </summary>
	public static implicit operator bool (Object o) => o != null;
	/// <summary>
	/// Copies only the name; Unity's Instantiate also clones components and children.
	/// </summary>
	public static Object Instantiate (Object original) => new GameObject (((GameObject) original).name + "(Clone)");
	public static void DontDestroyOnLoad (Object target) { ((GameObject) target).kept = true; }
}

public class GameObject : Object {
	public string name;
	public bool activeSelf;
	public Transform transform = new ();
	internal bool kept;
	internal List<Component> components = new ();

	public GameObject (string name, bool active = true) { this.name = name; activeSelf = active; Engine.scene.Add (this); }
	public void SetActive (bool value) { activeSelf = value; }
	public static GameObject Find (string name) => Engine.scene.Find (o => o.activeSelf && o.name == name);
	public T AddComponent<T> () where T : Component, new () {
		var component = new T { gameObject = this };
		components.Add (component);
		// Awake runs even on an inactive object, while Unity waits until the object is activated.
		component.Call ("Awake");
		return component;
	}
	public void SendMessage (string method) {
		// A method no component has is skipped silently; Unity logs an error by default.
		foreach (var component in components) component.Call (method);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	internal bool started;
	internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (this, null);
}

public class MonoBehaviour : Component {
	public void Invoke (string method, float time) { Engine.timers.Add ((Time.time + time, this, () => Call (method), method)); }
	public void CancelInvoke (string method) { Engine.timers.RemoveAll (t => t.owner == this && t.method == method); }
	public void StartCoroutine (IEnumerator routine) {
		// Only WaitForSeconds can be yielded here; Unity also accepts null and other yield
		// instructions.
		if (routine.MoveNext ()) Engine.timers.Add ((Time.time + ((WaitForSeconds) routine.Current).seconds, this, () => StartCoroutine (routine), null));
	}
	public static void print (object message) { Debug.Log (message); }
}

public record WaitForSeconds (float seconds);
public class Transform { public Vector3 position; }

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
}

public class TextMesh : Component { public string text; }
public class AudioSource : Component {
	public void Play () { Debug.Log ("Playing " + gameObject.name + " at volume " + AudioListener.volume); }
}
public static class AudioListener { public static float volume = 1; }
public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }

public enum NetworkReachability { ReachableViaLocalAreaNetwork, NotReachable }
public static class Application {
	public static NetworkReachability internetReachability;
	public static int targetFrameRate = 30;
	public static void Quit () { Environment.Exit (0); }
	public static void LoadLevel (int level) { Engine.reload = true; }
}

public static class Time { public static float timeScale = 1, time, deltaTime; }
public static class Screen { public static int sleepTimeout; }
public static class SleepTimeout { public const int NeverSleep = -1; }
public enum KeyCode { Escape }
public static class Input {
	public static bool escape, tap;
	/// <summary>
	/// The key and button arguments are ignored here, unlike Unity.
	/// </summary>
	public static bool GetKeyDown (KeyCode key) => escape;
	public static bool GetMouseButtonDown (int button) => tap;
}

public static class PlayerPrefs {
	static Dictionary<string, int> values = new ();
	public static int GetInt (string key, int defaultValue) => values.GetValueOrDefault (key, defaultValue);
	public static void SetInt (string key, int value) { values[key] = value; }
}

public static class Social {
	public static SocialPlatforms.LocalUser localUser = new ();
	static Dictionary<string, long> best = new ();
	public static void ReportScore (long score, string board, Action<bool> callback) {
		best[board] = Math.Max (score, best.GetValueOrDefault (board));
		callback (true);
	}
	public static void ShowLeaderboardUI () {
		foreach (var board in best) Debug.Log ("Leaderboard " + board.Key + ": " + board.Value);
	}
}

// Not Unity API: the frame loop. The example sets level, the builder of level 0, and calls Frame.
public static class Engine {
	public static List<GameObject> scene = new ();
	public static Action level;
	internal static bool reload;
	internal static List<(float due, MonoBehaviour owner, Action act, string method)> timers = new ();

	public static void Frame () {
		Time.deltaTime = Time.timeScale / Application.targetFrameRate;
		Time.time += Time.deltaTime;
		foreach (var o in scene.ToArray ())
			foreach (var component in o.components)
				if (o.activeSelf) {
					if (!component.started) {
						component.started = true;
						component.Call ("Start");
					}
					component.Call ("Update");
				}
		while (timers.Find (t => t.due <= Time.time) is { act: not null } timer) {
			timers.Remove (timer);
			timer.act ();
		}
		Input.escape = Input.tap = false;
		if (reload) {
			reload = false;
			scene.RemoveAll (o => !o.kept);
			timers.RemoveAll (t => !t.owner.gameObject.kept);
			level ();
		}
	}
}
