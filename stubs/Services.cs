// Stand-ins for Chartboost, MobileCore and Google Play Games, and a small replacement for iTween.
using UnityEngine;

namespace ChartboostSDK {
	public enum CBLocation { Default }
	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) { Debug.Log ("Chartboost caches an interstitial"); }
		public static void showInterstitial (CBLocation location) { Debug.Log ("Chartboost shows an interstitial"); }
	}
}

namespace UnityAndroid {
	public class MobilecoreAndroid {
		public MobilecoreAndroid (string hash, int logLevel, GameObject receiver, string[] units) {}
		public void ShowInterstitial () { Debug.Log ("MobileCore shows an interstitial"); }
	}
}

namespace GooglePlayGames {
	public static class PlayGamesPlatform {
		public static bool DebugLogEnabled, activated;
		/// <summary>
		/// Only sets a flag; the real plugin also makes itself the active Social platform.
		/// </summary>
		public static void Activate () { activated = true; }
	}
}

namespace UnityEngine.SocialPlatforms {
	public class LocalUser {
		public bool authenticated;
		public void Authenticate (Action<bool> callback) {
			authenticated = GooglePlayGames.PlayGamesPlatform.activated && Application.internetReachability != NetworkReachability.NotReachable;
			callback (authenticated);
		}
	}
}

public class iTween : MonoBehaviour {
	Vector3 speed;
	float left;

	public static void MoveAdd (GameObject target, Vector3 amount, float time) {
		var tween = target.AddComponent<iTween> ();
		// Moves at a constant speed, while iTween eases by default.
		tween.speed = amount * (1 / time);
		tween.left = time;
	}
	void Update () {
		float step = Math.Min (Time.deltaTime, left);
		transform.position += speed * step;
		left -= step;
	}
}
