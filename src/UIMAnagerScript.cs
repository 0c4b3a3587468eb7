/*
 * Drives the game's menus, pause panel, game-over screen, ads and Google Play Games leaderboard.
 * Awake activates Play Games once per process. Start sets up the ad SDKs, shows the main menu and
 * makes sure a persistent "TrackSetter" object exists, reloading scene 0 if it had to create one.
 * Button handlers switch panels, flip stored settings and call into the game, moon, score and data
 * singletons. A game over picks an ad from the cycle, fills the score panel, counts the score up
 * on screen, reports it and updates the stored high score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class UIMAnagerScript : MonoBehaviour {

	public static UIMAnagerScript instance;
	public GameObject MainMenu;
	public GameObject GamePlay;
	public GameObject GameOver;

	/// <summary>
	/// Counts scene loads of this UI: raised in each Awake and lowered when Start reloads the scene
	/// to create the TrackSetter, so that reload does not count. The Chartboost interstitial in
	/// Start needs it below 2, so after the first real load it is 1 and the ad is shown; a later
	/// reload from game over makes it 2 and skips the ad.
	/// </summary>
	private static int InstanceUI;
	private UnityAndroid.MobilecoreAndroid mMobilecoreAndroid;
	private static int AdCount;

	/// <summary>
	/// Static, so it stays false across scene reloads, and Play Games is activated and login
	/// attempted only on the first Awake.
	/// </summary>
	public static bool googleplayservice = true;
	private string leaderboard = "YOUR_LEADERBOARD_ID";

	// Use this for initialization
	void Awake () {
		PlayGamesPlatform.DebugLogEnabled = true;
		if(googleplayservice){
			PlayGamesPlatform.Activate();
			login();
			googleplayservice = false;
		}
		InstanceUI++;
		instance = this;

	}

	void ShowCB() {
		Debug.Log("Start");
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	void Start () {
		if (mMobilecoreAndroid == null) {
			mMobilecoreAndroid = new UnityAndroid.MobilecoreAndroid ("YOUR_MOBILECORE_DEV_HASH", 1, gameObject, new string[] { "ALL_UNITS" });
		}	
		// Caches the interstitial first and shows it 3 seconds later through ShowCB, which gives
		// the cache time to load.
		if(Application.internetReachability != NetworkReachability.NotReachable && InstanceUI < 2) {
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			Invoke("ShowCB", 3f);
		}
		Application.targetFrameRate = 60;
		Time.timeScale = 1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		instance = this;
		showMainMenu ();

		//setting sprites
		setSprites ();
		// load track setter
		if(GameObject.Find("TrackSetter") == null){
			GameObject trackSetter = (GameObject)Instantiate(tracksetterPrefeb);
			trackSetter.name = "TrackSetter";
			DontDestroyOnLoad(trackSetter);
			Debug.Log("reloading scene coz no tracksetter");
			InstanceUI--;
			Application.LoadLevel(0);
		}
		else{
			Debug.Log("not reseting scene coz of tracksetter");
		}

	}

	// hide and closes unneccessary stuff when escape pressed
	void Update(){
		// Escape quits from the main menu and restarts the scene from game over; in other states
		// it does nothing.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Debug.Log("escape pressed");
			if(MainMenu.activeSelf){
				Application.Quit();
			}
			else if(GameOver.activeSelf){
				Application.LoadLevel(0);
			}
		}
	}

	void login() {
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				Debug.Log("You've successfully logged in");
			} else {
				Debug.Log("Login failed for some reason");
			}
		});
	}

	private GameObject currentObject;

	/// <summary>
	/// Only one panel tracked in currentObject is active at a time. The first call finds no current
	/// panel and only activates the main menu.
	/// </summary>
	public void showMainMenu(){
		if(currentObject){
			currentObject.SetActive(false);
		}
		currentObject = MainMenu;
		currentObject.SetActive(true);
		if(DataManagerScript.instance.isInitialInstructionShown()){
			instructionOnSprite.SetActive(false);
			instructionOffSprite.SetActive(true);
		}
	}
	public void startGame(){
		SoundManagerScript.instance.playGamePlayMusic();
		GameManagerScript.instance.initializeGame ();
	}
	public void gameOver(){

		// AdCount is static, so it survives scene reloads. A MobileCore ad shows on the 2nd game
		// over and a Chartboost ad on the 4th, and then the cycle starts again. Without a network
		// the count still rises, and it wraps after the 4th either way.
		AdCount = AdCount % 4 + 1;

		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (AdCount == 2) {
				mMobilecoreAndroid.ShowInterstitial ();
			} else if (AdCount == 4) {
				AdCount = 0;
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			}
		}
		CancelInvoke ("setTimeScaleZero");
		MoonScript.instance.applyGameOverAction ();
		GameManagerScript.instance.hideInstructions ();
		fillDataGameOver ();
		ScoreManagerScript.instance.disableScoreMultiplier ();
		GameOver.SetActive (true);
	}

	public GameObject instructionOnSprite;
	public GameObject instructionOffSprite;
	public GameObject isHighScore;
	public GameObject Pause;


	/// <summary>
	/// On the first pause the panel is raised by 3 units, then slides down 3 over 0.5 seconds. Time
	/// stops 0.6 seconds later, after the slide has finished.
	/// </summary>
	public void pauseGame(){
		if(!Pause.activeSelf){
			Pause.SetActive(true);
			Pause.transform.position += new Vector3(0f, 3f, 0f);
		}
		iTween.MoveAdd(Pause, new Vector3(0f, -3f, 0f), .5f);
		Invoke("setTimeScaleZero", .6f);
	}
	void setTimeScaleZero(){
		Time.timeScale = 0f;
	}
	public void resumeGame(){
		// Cancels a freeze still pending from pauseGame, so a quick resume is not followed by time
		// stopping.
		CancelInvoke("setTimeScaleZero");
		Time.timeScale = 1f;
		iTween.MoveAdd(Pause, new Vector3(0f, 3f, 0f), .5f);
		MoonScript.instance.checkForAnimationChangeOnResume ();
	}

	//setting sprites
	public GameObject soundOnSprite;
	public GameObject soundOffSprite;
	public GameObject animationOnSprite;
	public GameObject animaitionOffSprite;
	/// <summary>
	/// Each setting has an on and an off sprite, and exactly one of each pair is left active to
	/// match the stored value.
	/// </summary>
	private void setSprites(){
		if (DataManagerScript.instance.getSoundValue ()) {
			soundOnSprite.SetActive (true);
			soundOffSprite.SetActive (false);
		} else {
			soundOffSprite.SetActive (true);
			soundOnSprite.SetActive (false);
		}
			
		if (DataManagerScript.instance.getSingingValue ()) {
			animationOnSprite.SetActive (true);
			animaitionOffSprite.SetActive (false);
		}else{
			animationOnSprite.SetActive (false);
			animaitionOffSprite.SetActive (true);
		}
	}

	public PlaneScript arrowScriptRef;
	/// <summary>
	/// Updates both the stored setting and the live sound manager, then refreshes the sprites to
	/// match.
	/// </summary>
	public void switchSoundValue(){
		if (DataManagerScript.instance.getSoundValue ()) {
			DataManagerScript.instance.setSoundValue (false);
			SoundManagerScript.instance.setSoundValue (false);
		} else {
			DataManagerScript.instance.setSoundValue (true);
			SoundManagerScript.instance.setSoundValue (true);
		}
		Debug.Log ("Here to set sound value");
		setSprites ();
	}
	public void switchAnimationValue(){
		if (DataManagerScript.instance.getSingingValue ()) {
			DataManagerScript.instance.setSingingValue (false);
		} else {
			DataManagerScript.instance.setSingingValue (true);
		}
		setSprites ();
	}



		
	public void replayGame(){
		// Cancels a pending freeze and restores the time scale so the restarted game runs at
		// normal speed.
		CancelInvoke ("setTimeScaleZero");
		iTween.MoveAdd (Pause, new Vector3 (0f, 3f, 0f), .5f);
		GameManagerScript.instance.resetAllValues ();
		MoonScript.instance.startGame ();
		Time.timeScale = 1f;
	}
	public void activateInstruction(){
		DataManagerScript.instance.resetAllInstructionData ();
		instructionOnSprite.SetActive (true);
		instructionOffSprite.SetActive (false);
	}
	// Game over methods

	private int currentCounter;
	public TextMesh avgScore;
	public TextMesh yourScore;
	private int totalScore;


	/// <summary>
	/// The final score is the current score plus the average score. For example, current 10 and
	/// average 5 give 15: the panel shows 10, and 2 seconds later it counts 11 to 15. That same
	/// total is reported to the leaderboard and checked against the high score.
	/// </summary>
	public void fillDataGameOver(){

		currentCounter = GameManagerScript.instance.getCurrentScore ();
		avgScore.text = "" + GameManagerScript.instance.getAverageScore();
		totalScore = GameManagerScript.instance.getCurrentScore () + GameManagerScript.instance.getAverageScore();

		Invoke ("startCoroutineToIncrementScore", 2f);
		yourScore.text = "" + currentCounter;
		Debug.Log ("score" + totalScore);

		if (Social.localUser.authenticated) {
			Social.ReportScore (totalScore, leaderboard, (bool success) => {
				if (success) {
					print ("Score is posted");
				} else {
					print ("Score is not posted");
				}
			});
		}

		if (totalScore > DataManagerScript.instance.getHighScore ()) {
			DataManagerScript.instance.setHighScore (totalScore);
			isHighScore.SetActive (true);
		} else {
			isHighScore.SetActive (false);
		}
		GameOver.SetActive (true);
	}

	/// <summary>
	/// Lets Invoke, which needs a method name, start the counting coroutine after its delay.
	/// </summary>
	private void startCoroutineToIncrementScore(){
		StartCoroutine (coroutineToIncrementScore());
	}
	/// <summary>
	/// Every 0.05 seconds the counter rises by one and a new coroutine is started for the next
	/// step, until it reaches totalScore. Then the text is set to the exact total.
	/// </summary>
	IEnumerator coroutineToIncrementScore(){
		yield return new WaitForSeconds (.05f);
		if (currentCounter < totalScore) {
			currentCounter++;
			yourScore.text = "" + currentCounter;
			StartCoroutine (coroutineToIncrementScore ());
		} else {
			currentCounter = totalScore;
			yourScore.text = "" + totalScore;
		}
	}

	/// <summary>
	/// Opens the leaderboard only for a signed-in user; otherwise the call does nothing.
	/// </summary>
	public void LeaderBoard(){
		if(Social.localUser.authenticated){
			Social.ShowLeaderboardUI();
		}

	}

	/// <summary>
	/// Shows the leaderboard when authentication succeeded and only logs on failure.
	/// </summary>
	private void ProcessAuthentication(bool success) {
		if (success) {
			Social.ShowLeaderboardUI ();
		} else {
			Debug.Log ("Failed to authenticate");
		}
	}
	/// <summary>
	/// Posts a score to the given leaderboard and logs the result.
	/// </summary>
	void ReportScore(long score, string leaderboardID) {
		Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
		Social.ReportScore (score, leaderboardID, success => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}


	public GameObject tracksetterPrefeb;
}
