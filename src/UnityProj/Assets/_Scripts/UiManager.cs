/*
 * Drives the menu layer. On Start it either shows the main menu or goes straight into play,
 * depending on the static session counter. It also adjusts the saved daily-reward countdown for
 * time spent away and starts coroutines for the present, daily-reward and mission countdowns.
 * Those countdowns store their remaining seconds in PlayerPrefs, so they carry over between
 * launches. Update polls the prefs each frame to recolor text, hand out the daily reward when its
 * countdown reaches zero, fire mission banners and route the Escape key. Mission timer start and
 * stop arrive as notifications registered while the component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiManager : MonoBehaviour {

	// Static singleton property
	public static UiManager Instance = null;
	/// <summary>
	/// Notification names that other code posts to start or stop the mission countdown through the
	/// observer helpers.
	/// </summary>
	public const string START_MISSION_TIMER = "startmissiontimer";
	public const string STOP_MISSION_TIMER = "stopmissiontimer";
	public bool IsSettonClickMainMenu;

	public GameObject Hand, Crown, MissionAnim;

	public bool IsShopClickMainMenu;

	public Button Play;

	public SettingPopup SettingPop;

	public GameObject getGemsPanel;

	public GameOver GameOverScript;

	public MainMenu MainMenuScript;

	public BallShopScript BallShop;

	public DailyRewardPopup DailyReward;

	public Dev_MissionScript Misson;

	public Text BestScore, Title, Diamond,Score;

	public GameObject SwipeGesture, GameQuit, GiftPopup, AlertPopup;
	public GameObject ScorePanel;

	/// <summary>
	/// Handle for the present countdown; Start launches it only while this is null.
	/// </summary>
	public Coroutine TImerRoutine;
	public Coroutine DailyRewardRoutine;
	public bool MissionAnimBo=true;
	/// <summary>
	/// Static, so it survives scene reloads. Zero means the first load of this session, which shows
	/// the main menu; any later load skips straight into play.
	/// </summary>
	public static int SessionGameNo;
    /// <summary>
    /// Counts games started this session. The mission timer plays its banner once this reaches 10
    /// and then resets it to 0.
    /// </summary>
    public static int GamePlayerForSession;
	public GameObject DummyBall;
	/// <summary>
	/// Observers are added here and removed in OnDisable, so a disabled manager receives no timer
	/// notifications.
	/// </summary>
	void OnEnable()
	{
		this.AddObserver(startimer, START_MISSION_TIMER);
		this.AddObserver(StopTimer, STOP_MISSION_TIMER);
	}

	void OnDisable()
	{
		this.RemoveObserver(startimer, START_MISSION_TIMER);
		this.RemoveObserver(StopTimer, STOP_MISSION_TIMER);
	}

	/// <summary>
	/// The null check keeps repeated start notifications from running a second mission countdown
	/// alongside the first.
	/// </summary>
	void startimer (object sender, object args)
	{
		if (MissionTImer == null) {
			MissionTImer = StartCoroutine (MissionTimer ());
			GameOverScript.MissionTimer.enabled = true;
		}
	}
    public bool IsMissionTimer;
	/// <summary>
	/// Clearing the handle lets a later start notification or Start launch a fresh countdown.
	/// </summary>
	void StopTimer (object sender, object args)
	{
		StopCoroutine (MissionTImer);
		MissionTImer = null;
		IsMissionTimer = false;
		GameOverScript.MissionTimer.enabled = false;
	}

	/// <summary>
	/// Nothing happens on pause. On resume, time speed is put back to 1.
	/// </summary>
	void OnApplicationPause(bool IsPause)
	{
		if (IsPause)
		{
		}
		else 
		{
			Time.timeScale = 1;
		}
	}
	void Start()
	{
		LeanTween.init (GameController.Instance.LeantweenValue);
		// Instance is set only when empty; a second manager keeps running but is not registered.
		if (Instance == null)
		{
			Instance = this;
		}
        //Show Ad
        AdManager.instance.ShowBannerAd();
		InAppPurchase.init ();
		GameOverScript.MissionTimer.enabled = false;
		BestScore.text ="BEST SCORE: "+ PlayerPrefs.GetInt ("bestscore");
		// On a repeat load this runs the same steps as GameStart, apart from the click sound.
		if (SessionGameNo == 0)
		{
			MainMenuScript.Show ();
			DummyBall.SetActive (true);

		}
		else {
			SoundManager.Instance.GameSoundStart ();
			GameController.Instance.IsGamePlayStart = true;
			MainMenuScript.GamePlayStart ();
			SwipeGesture.SetActive (true);
			SessionGameNo++;
            GamePlayerForSession++;
			DummyBall.SetActive (false);
			ScorePanel.SetActive (true);
		}
		MoveLeft ();
		// Elapsed time since the last exit comes from two "HHmm" clock strings converted to
		// minutes of the day.
		var now = System.DateTime.Now.ToString ("HHmm");
		string exitTime = PlayerPrefs.GetString ("gameexittime");
		if (exitTime != string.Empty)
		{
			// Example: exit "2130" gives 21*60+30 = 1290 and now "0915" gives 555, so diff is 735
			// minutes. Minut then uses integer division, giving 12. Dates are ignored, so only
			// clock times are compared.
			int diff = (int.Parse (exitTime) / 100 * 60 + int.Parse (exitTime) % 100) - (int.Parse (now) / 100 * 60 + int.Parse (now) % 100);
			diff = Mathf.Abs (diff);
			float Minut = diff / 60;
			if (Minut < 24)
			{
				string Data = PlayerPrefs.GetString ("dailyrewarddata");
				// dailyrewarddata is stored as "day|secondsRemaining". Index 1 must exist and
				// parse, or int.Parse throws.
				string[] splitString = Data.Split (new string [] { "|" }, System.StringSplitOptions.None);
				int TimerValue = int.Parse (splitString [1]);
				// Time away, in seconds, is subtracted only when it is smaller than the remaining
				// seconds. For example, 735 minutes is 44100 s; against 50000 remaining, 5900 is
				// left. If the time away is larger, the value is kept unchanged rather than going
				// negative.
				int DiffTime= 60 * diff;
				if (DiffTime < TimerValue) {

					TimerValue = TimerValue - DiffTime;
				}
			
				string datapass = splitString [0] + "|" + TimerValue;
				PlayerPrefs.SetString ("dailyrewarddata", datapass);
			}

		}
		// Each countdown coroutine reads its PlayerPrefs value at start and writes it back every
		// second.
		if (TImerRoutine == null) {
			TImerRoutine = StartCoroutine (PresentReadyTimer ());
		}
		DailyRewardRoutine = StartCoroutine (DailyRewardTimer ());
		// The mission countdown starts when the completed-mission count is a multiple of 3, which
		// includes 0 or unset.
		if (PlayerPrefs.GetInt ("missioncomplete") %3 == 0)
		{
			if (MissionTImer == null)
			{
				MissionTImer = StartCoroutine (MissionTimer ());
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// lightmode 0 gives black text; any other value gives white.
		if (PlayerPrefs.GetInt ("lightmode") == 0)
		{
			BestScore.color = new Color (0, 0, 0, 255);
			Title.color = new Color (0, 0, 0, 255);
			Diamond.color = new Color (0, 0, 0, 255);
			Score.color = new Color (0, 0, 0, 255);
		}
		else 
		{
			BestScore.color = new Color (255, 255, 255, 255);
			Title.color = new Color (255, 255, 255, 255);
			Diamond.color = new Color (255, 255, 255, 255);
			Score.color = new Color (255, 255, 255, 255);
		}
			Diamond.text = PlayerPrefs.GetInt("totaldiamondcollection").ToString(); 

		// Update parses the daily-reward data every frame and reacts once the stored seconds reach
		// zero.
		string Data = PlayerPrefs.GetString ("dailyrewarddata");
		string[] splitString = Data.Split (new string [] { "|" }, System.StringSplitOptions.None);
		int TimerValue = int.Parse (splitString [1]);
		if (TimerValue == 0)
		{
			DailyReward.Show ();
			if (DailyRewardRoutine != null) {
				StopCoroutine (DailyRewardRoutine);
				DailyRewardRoutine = null;
			}
			// The reward day cycles 1 to 5. For example, "5|0" becomes "1|86400", a fresh 24-hour
			// countdown, and the timer coroutine restarts against that new value.
			int i = int.Parse (splitString [0]) + 1;
			if (i > 5) {
				i = 1;
			}
			string dailyReward = i.ToString () + "|" + 86400;
			PlayerPrefs.SetString ("dailyrewarddata", dailyReward);
			if (DailyRewardRoutine == null) {
				DailyRewardRoutine = StartCoroutine (DailyRewardTimer ());
			}
		}
		// Once mission1 is 3 and the score reaches 60, the banner plays once, guarded by
		// MissionAnimBo, and mission2 is set to 1.
		if (PlayerPrefs.GetInt ("mission1") == 3)
		{
			if (GameController.Instance.Score >= 60)
			{
				if (MissionAnimBo) {
					
					StartCoroutine (MissionPlayAnim ());
					MissionAnimBo = false;
					PlayerPrefs.SetInt ("mission2", 1);
				}
			}

		}
		// On the main menu, during play (swipe hint shown) or on game over, Escape opens the quit
		// dialog. Otherwise it closes the first open popup in this order, and only the first match
		// acts.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if (MainMenuScript.gameObject.activeInHierarchy) {
				GameQuit.SetActive (true);
			} else if (SwipeGesture.activeInHierarchy) {
				GameQuit.SetActive (true);
			} else if (GameOverScript.gameObject.activeInHierarchy) {
				GameQuit.SetActive (true);
			} else if (BallShop.gameObject.activeInHierarchy && AlertPopup.activeInHierarchy) {
				BallShop.HidePopup ();
				AlertPopup.SetActive (false);
			} else if (SettingPop.gameObject.activeInHierarchy) {
				SettingPop.Hide ();
			} else if (GiftPopup.activeInHierarchy) {
				BallShop.Show ();
				GiftPopup.SetActive (false);
			} else if(BallShop.gameObject.activeInHierarchy){
				BallShop.HidePopup ();
			}
		}
	}

	/// <summary>
	/// Slides the mission banner down to local Y -240 and, after two seconds, back up to 450.
	/// </summary>
	public IEnumerator MissionPlayAnim()
	{
		LeanTween.moveLocalY (MissionAnim, -240, 1f);
		yield return new WaitForSeconds (2f);
		LeanTween.moveLocalY (MissionAnim, 450, 1f);
	}

	/// <summary>
	/// Saves only hour and minute, which Start later compares with the clock at the next launch.
	/// </summary>
	public void GameLeft()
	{
		var now = System.DateTime.Now.ToString ("HHmm");
		PlayerPrefs.SetString ("gameexittime", now);
		Debug.Log (now);
		Application.Quit ();
	}
	/// <summary>
	/// Starts the swipe-hint loop for Hand. Six chained tweens go to -270, -400, -270, 270, 400 and
	/// 270, then call MoveLeft again.
	/// </summary>
	void MoveLeft()
	{
		LeanTween.moveLocalX (Hand, -270, 0.7f).setOnComplete(MoveLestSlow);
	}

	void MoveLestSlow()
	{
		LeanTween.moveLocalX (Hand, -400, 0.4f).setOnComplete(MoveRightSlow);
	}

	void MoveRightSlow()
	{
		LeanTween.moveLocalX (Hand, -270, 0.4f).setOnComplete(MoveRightfast);
	}

	void MoveRightfast()
	{
		LeanTween.moveLocalX (Hand, 270, 0.7f).setOnComplete(MoveRightSlow1);
	}

	void MoveRightSlow1()
	{
		LeanTween.moveLocalX (Hand, 400, 0.4f).setOnComplete(MoveLestSlow1);
	}

	void MoveLestSlow1()
	{
		LeanTween.moveLocalX (Hand, 270, 0.4f).setOnComplete(MoveLeft);
	}

	/// <summary>
	/// The flag records which screen opened settings. Unknown names do nothing.
	/// </summary>
	public void OnClickSetting(string  menuName)
	{
		switch (menuName) {
		case "MainMenu":
			IsSettonClickMainMenu = true;
			StartCoroutine (MainMenuScript.ShowSettingWithAnim());
			break;
		case "GameOver":
			IsSettonClickMainMenu = false;
			GameOverScript.ShowSetting ();
			GameOverScript.Hide ();
			break;

		}
	}

	/// <summary>
	/// The play field, ball, fog and score are hidden before the shop opens from either screen. An
	/// unknown name hides them without opening anything.
	/// </summary>
	public void OnClickBallShop(string  menuName)
	{
		SoundManager.Instance.OncliCkSound ();
		GameController.Instance.HeadingPanel.SetActive (false);
		GameController.Instance.LeftWallParent.SetActive (false);
		GameController.Instance.RightWallParent.SetActive (false);
		GameController.Instance.BreakerParent.SetActive (false);
		GameController.Instance.RampParent.SetActive (false);
		BallAction.Instance.gameObject.SetActive (false);
		DummyBall.SetActive (false);
		GameController.Instance.RubyParent.SetActive (false);
		GameController.Instance.AnimAteBreakerParent.SetActive (false);
		RenderSettings.fog = false;
		ScorePanel.SetActive (false);
		switch (menuName) {
		case "MainMenu":
			IsShopClickMainMenu = true;
			StartCoroutine (MainMenuScript.ShowBallShopWithAnim());
			break;
		case "GameOver":
			IsShopClickMainMenu = false;
			GameOverScript.ShopBall ();
			GameOverScript.Hide ();
			break;

		}
	}

	/// <summary>
	/// Raising SessionGameNo makes the next scene load skip the main menu.
	/// </summary>
	public void GameStart()
	{
		SoundManager.Instance.OncliCkSound ();
		SoundManager.Instance.GameSoundStart ();
		GameController.Instance.IsGamePlayStart = true;
		MainMenuScript.GamePlayStart ();
		SwipeGesture.SetActive (true);
		SessionGameNo++;
        GamePlayerForSession++;
		DummyBall.SetActive (false);
		ScorePanel.SetActive (true);
	}
	public void OnCloseApp()
	{
		SoundManager.Instance.OncliCkSound ();
		Application.Quit ();
	}
	/// <summary>
	/// Counts down the present timer one second at a time.
	/// </summary>
	public IEnumerator PresentReadyTimer()
	{
		int TimerValue = PlayerPrefs.GetInt ("nextpresentin");
		// The loop count is fixed from the first read, but each tick rereads the pref and saves it
		// minus one. For example, 90 shows 01:30, then 89 is stored. A stored 0 or a missing key
		// shows the coin text at once.
		for (int i = 0; i < TimerValue; i++) {
			int timer = PlayerPrefs.GetInt ("nextpresentin");
			System.TimeSpan TimeSpan = System.TimeSpan.FromSeconds (timer);
			GameOverScript.PresentTimer.text = string.Format ("{0:00}:{1:00}", TimeSpan.Minutes, TimeSpan.Seconds);
			yield return new WaitForSeconds(1);
			PlayerPrefs.SetInt ("nextpresentin", timer - 1);
		}
		GameOverScript.PresentTimer.text = "GET 100 COIN";
	}
	public Coroutine MissionTImer;
	/// <summary>
	/// Counts the mission timer down the same way as the present timer, reusing the stored seconds
	/// left from earlier runs.
	/// </summary>
	public IEnumerator MissionTimer()
	{
		GameOverScript.MissionTimer.enabled = true;
		int time = PlayerPrefs.GetInt ("mission");
		IsMissionTimer = true;
		for (int i = 0; i < time; i++)
		{
			// After 10 games this session, the banner plays once and mission1 is set to 1.
			if (GamePlayerForSession >= 10) {
				if (MissionAnimBo) {
					GamePlayerForSession = 0;
					StartCoroutine (MissionPlayAnim ());
					MissionAnimBo = false;
					PlayerPrefs.SetInt ("mission1", 1);
				}

			}
			int timerval = PlayerPrefs.GetInt ("mission"); 
			System.TimeSpan TimeSpan = System.TimeSpan.FromSeconds(timerval);
			Misson.MissionTimer.text = string.Format("{0:00}:{1:00}",TimeSpan.Minutes, TimeSpan.Seconds);    
			GameOverScript.MissionTimer.text = string.Format("{0:00}:{1:00}",TimeSpan.Minutes, TimeSpan.Seconds);
			yield return new WaitForSeconds(1);
			PlayerPrefs.SetInt ("mission", PlayerPrefs.GetInt ("mission") - 1);
		}
	}

	/// <summary>
	/// Each second it rereads "day|seconds", shows the seconds as hours, minutes and seconds, then
	/// saves the same day with one second less.
	/// </summary>
	public IEnumerator DailyRewardTimer()
	{
		string Data = PlayerPrefs.GetString ("dailyrewarddata");
		string[] splitString = Data.Split (new string [] { "|" }, System.StringSplitOptions.None);
		int TimerValue = int.Parse (splitString [1]);
		for (int i = 0; i < TimerValue; i++) {
			Data = PlayerPrefs.GetString ("dailyrewarddata");
			splitString = Data.Split (new string [] { "|" }, System.StringSplitOptions.None);
			System.TimeSpan TimeSpan = System.TimeSpan.FromSeconds (int.Parse (splitString [1]));
			DailyReward.Timer.text = string.Format ("{0:00}:{1:00}:{2:00}", TimeSpan.Hours, TimeSpan.Minutes, TimeSpan.Seconds);
			yield return new WaitForSeconds(1);
			int timeremain = int.Parse (splitString [1]) - 1;
			string datapass = splitString [0] + "|" + timeremain;
			PlayerPrefs.SetString ("dailyrewarddata", datapass);
		}
	}
	#region Google Service
	/// <summary>
	/// A handler is added on every call and removes itself on the first result it receives.
	/// </summary>
	public void SubmitScore(int Score)
	{
		GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
		GooglePlayManager.Instance.SubmitScoreById(ConstantVal.LeaderboardId, Score);
	}
	private void OnScoreSubmited (GP_LeaderboardResult result) {
		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;

		Debug.Log("Score Submit Result for leaderboard  :" + result.Message);
	}
	/// <summary>
	/// With a network but no Google Play connection, this only connects, so the board is not shown
	/// on that call.
	/// </summary>
	public void ShowLeaderBoard(){
		if(Application.internetReachability != NetworkReachability.NotReachable){
			if (GooglePlayConnection.Instance.IsConnected) {
				GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
				GooglePlayManager.Instance.LoadLeaderBoards ();
				GooglePlayManager.Instance.ShowLeaderBoardsUI ();
				} else {
				GooglePlayConnection.Instance.Connect();
			}
		}
		}
	
	/// <summary>
	/// The handler removes itself on each result. A missing leaderboard id is logged, and a failure
	/// shows an Android message.
	/// </summary>
	private void OnLeaderBoardsLoaded (GooglePlayResult result) {
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		if(result.IsSucceeded) {
			if (GooglePlayManager.Instance.GetLeaderBoard (ConstantVal.LeaderboardId) == null) {
				Debug.Log( "Leader boards loaded" + ConstantVal.LeaderboardId + " not found in leader boards list");
				return;
			}

			GPLeaderBoard currentLeaderBoard = GooglePlayManager.Instance.GetLeaderBoard (ConstantVal.LeaderboardId);
			long score = currentLeaderBoard.GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
		} else {
			AndroidMessage.Create ("Leader-Boards Loaded error: ", result.Message);
		}
	}
	#endregion

	/// <summary>
	/// Both opening and closing the gems panel set the game-over coin flag.
	/// </summary>
	public void OpenGetGemsPanel()
	{
		getGemsPanel.SetActive(true);
		GameOverScript.GetGemVideoBtn.interactable = true;
		GameOverScript.IscoinAdd = true;
	}

	public void CloseGetGemsPanel()
	{
		GameOverScript.IscoinAdd = true;
		getGemsPanel.SetActive(false); 
	}
	/// <summary>
	/// Builds an Android ACTION_SEND plain-text intent with a subject and a store link through JNI,
	/// then starts it from Unity's current activity. It relies on Android Java classes.
	/// </summary>
	public void ShareGame()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "Roll On"); 
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=com.jaltalix.RollOn&hl=en"); 
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity",intentObject);
	}
}
