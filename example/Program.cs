// Unity's part: builds level 0, then turns typed lines into frames of input.
using UnityEngine;

// The offline argument takes effect before level 0 is built, so the first scene already sees no
// network.
if (args.Contains ("offline")) Application.internetReachability = NetworkReachability.NotReachable;
// Engine calls this builder again on each reload; AddComponent runs Awake at once, so each
// manager's instance is set as it is added.
Engine.level = () => {
	var managers = new GameObject ("Managers");
	managers.AddComponent<DataManagerScript> ();
	managers.AddComponent<ScoreManagerScript> ();
	managers.AddComponent<SoundManagerScript> ().gamePlayMusic = new GameObject ("GamePlayMusic").AddComponent<AudioSource> ();
	managers.AddComponent<GameManagerScript> ().instructions = new GameObject ("Instructions", false);
	managers.AddComponent<MoonScript> ().singingAnimation = new GameObject ("MoonSinging", false);
	var ui = managers.AddComponent<UIMAnagerScript> ();
	// Each GameObject field of the UI manager gets an object named after it, active only for
	// instructionOnSprite; the screen lines list these names.
	foreach (var field in typeof (UIMAnagerScript).GetFields ())
		if (field.FieldType == typeof (GameObject))
			field.SetValue (ui, new GameObject (field.Name, field.Name == "instructionOnSprite"));
		else if (field.FieldType == typeof (TextMesh))
			field.SetValue (ui, new GameObject (field.Name, false).AddComponent<TextMesh> ());
};
Engine.level ();
// Unity starts the scene before it takes input.
Engine.Frame ();
Engine.Frame ();

for (string line; (line = Console.ReadLine ()) != null;) {
	var words = line.Split (' ');
	float seconds = 0;
	switch (words[0]) {
		case "wait": seconds = float.Parse (words[1]); break;
		case "tap": Input.tap = true; break;
		case "escape": Input.escape = true; break;
		case "offline": Application.internetReachability = NetworkReachability.NotReachable; break;
		case "online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
		// Any other word is sent as a method name to every component on the Managers object.
		default: UIMAnagerScript.instance.gameObject.SendMessage (words[0]); break;
	}
	// At least one frame runs; wait counts frames at the target rate whatever the time scale,
	// about 30 for wait 1.
	do Engine.Frame (); while ((seconds -= 1f / Application.targetFrameRate) > 0);
	var ui = UIMAnagerScript.instance;
	// Active objects are listed in creation order, without Managers.
	Console.WriteLine ("> " + string.Join (" ", Engine.scene.Where (o => o.activeSelf && o.name != "Managers").Select (o => o.name))
		+ " | pause at " + ui.Pause.transform.position.y.ToString ("0.#") + " | time scale " + Time.timeScale
		+ " | your score " + ui.yourScore.text + " | average " + ui.avgScore.text);
}
