/*
 * Runs a parking level: it reads the chosen car and level from PlayerPrefs, sets the timer and
 * life, plays a startup sequence, and switches UI panel sets as play moves between running,
 * paused, failed, timed out and complete. The static GameStart flag gates play and is also read by
 * CarGameplay; levelFailed, Timeup and LeveComplete each return early unless it is set and then
 * clear it, so only the first ending takes effect. Panels are addressed by index through
 * SetActiveItem, and lastUi records the last set for Escape and the more-life offer. Coins, scores
 * and unlock progress persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class GamePlay : MonoBehaviour
{
	public GameObject arrow;
	public GameObject shadow;

	public GameObject[] UI;
	GameObject carload;
	public GameObject Fade;

	public GameObject[] Players;
	/// <summary>
	/// Shown as "P : n"; LeveComplete proceeds only when it is zero.
	/// </summary>
	public static int ParkingAreaLeft = 0;
	public GameObject Force;
	public static GameObject parkingBG;
	[HideInInspector]
	public GameObject
		PlayerVehicle;
	[HideInInspector]
	public int
		CarNumber = 0;
	[HideInInspector]
	public int
		currentlevel = 0;

	Image
		CollisionSprite;
	[HideInInspector]
	public int
		life = 0;
	Text
		PText;
	Text fps;
	Text parking_txt, Coin_txt;

	public Sprite[] StartSprite;
	public GameObject[] tut;

	ADadmob Ad;

	Text level_txt;
	bool
		sceneLoaded;
	bool
		showTime = false;
	GameObject[] parkingArea;
	GameObject
		player;
	int totalParking;
	int
		totalParked;
	int unlockedLevel;
	int[]
		tempObj;
	/// <summary>
	/// getMoreLife compares this with 1 to know the failure panel is showing.
	/// </summary>
	int lastUi;
	int totalCoin;
	int
		levelscore;
	int[]
		newvalue;
	int randomNumber;
	int parkingAreaAdded;
	int nextValue;
	bool newValue;
	bool playerPlaced;

	public GameObject _EnemyPosition,EnemyContainer;

	public GameObject[] Enemy_;
	int
		postionNumber = 0;
	public static bool
		GameStart;
	public static int
		levelDone = 0;

	/// <summary>
	/// loadGameAssets reads row 0 at column CarNumber as the starting time.
	/// </summary>
	int[,]
		levelTimer = new int[,] {
		{ 150, 40, 75, 100, 65, 125, 220, 90, 115, 235, 210, 150, 165, 220, 170, 250, 230, 290, 430, 510 },
		{ 45, 40, 75, 100, 65, 125, 220, 90, 115, 235, 210, 150, 165, 220, 170, 250, 230, 290, 430, 510 },
		{ 35, 35, 55, 65, 50, 100, 105, 50, 70, 190, 150, 140, 170, 155, 170, 185, 190, 220, 330, 340 },
		{ 30, 35, 60, 100, 35, 90, 130, 65, 75, 220, 125, 135, 170, 175, 160, 200, 204, 271, 365,320}
	};

	int[,]
		extraTime = new int[,] {
		{ 50, 50, 45, 45, 40, 40, 35, 35, 30, 30, 25, 25, 20, 20, 15, 15, 10 , 10, 5 , 5},
		{ 25, 25, 22, 22, 20, 20, 16, 16, 15, 15, 12, 12, 10, 10, 7, 7, 5 , 5 , 5, 5},
		{ 25, 25, 22, 22, 20, 20, 16, 16, 15, 15, 12, 12, 10, 10, 7, 7, 5 , 5 , 5, 5},
		{ 25, 25, 22, 22, 20, 20, 16, 16, 15, 15, 12, 12, 10, 10, 7, 7, 5 , 5 , 5, 5}
	};


	TrollyManagement trollyData;
	RandomCarParking	randomCarParking;
	LoadCar _loadCar;
	soundControll soundhandler;

	/// <summary>
	/// Static fields and Time.timeScale keep their values across Application.LoadLevel, so they are
	/// reset here for a fresh level.
	/// </summary>
	void Start ()
	{
	


		Ad = GetComponent (typeof(ADadmob)) as ADadmob;
		GameStart = false;
		Time.timeScale = 1;
		sceneLoaded = false;

		levelDone = 0;
		StartCoroutine (Initialize ());
		soundhandler = transform.GetComponent<soundControll> ();
		soundhandler.sound_ ();


	}

	void Update ()
	{

	


		// The arrow tracks the first child of randomCarParking.parkingTrigger, only once startup
		// has finished.
		if (GameStart && randomCarParking.parkingTrigger.transform.childCount > 0) {

			if (sceneLoaded) {
				arrow.transform.LookAt (randomCarParking.parkingTrigger.transform.GetChild (0));

			}

		}

		// Escape toggles warning panel 8 and freezes time. Closing it runs warning_cancel, which
		// restores the panel set for lastUi, where 9 and 3 both stand for the in-game HUD sets.
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if (sceneLoaded) {

				RandomAd.AdLoaded = false;

				if (!UI [8].activeSelf) {

					tempObj = new int[]{ 8 };
					SetActiveItem (tempObj);
					Time.timeScale = 0f;
				} else {
					warning_cancel ();
				}
			}

		}


	}

	/// <summary>
	/// Startup coroutine: loads settings and HUD texts, shows panel 6 with StartSprite[0] then
	/// StartSprite[1] a second apart, then sets GameStart, shows the HUD and sets sceneLoaded,
	/// which enables the arrow and Escape handling. Interstitial ads are loaded, shown and reloaded
	/// around these steps.
	/// </summary>
	IEnumerator Initialize ()
	{

		trollyData = GetComponent<TrollyManagement> ();
		// Called directly so trollyData is set up before arrowDistance reads
		// trollyData.arrowDistance below.
		trollyData.Start ();

		randomCarParking = GetComponent<RandomCarParking> ();
		_loadCar = GetComponent<LoadCar> ();


		CarNumber = PlayerPrefs.GetInt ("car");
		currentlevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		// Completing level unlockedLevel is what advances progress in LeveComplete; e.g. Car2Level
		// 3 gives 4, and finishing level 4 stores 4.
		unlockedLevel = PlayerPrefs.GetInt ("Car" + CarNumber + "Level") + 1;

		loadGameAssets ();

		tempObj = new int[]{ 6 };
		SetActiveItem (tempObj);
		lastUi = 6;


		arrowDistance (0);
		yield return new WaitForSeconds (0.1f);

		transform.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("VolumeLevel");
		transform.GetComponent<AudioSource> ().enabled = true;

		yield return new WaitForSeconds (1f);
		Ad.LoadInterstitialAd ();
		randomCarParking.loadCars ();
		int uicheck = PlayerPrefs.GetInt ("UIcheck");

		UI [6].gameObject.GetComponent<Image> ().overrideSprite = StartSprite [0];
	
		yield return new WaitForSeconds (1f);
		UI [6].gameObject.GetComponent<Image> ().overrideSprite = StartSprite [1];
		Fade.SetActive (false);

		yield return new WaitForSeconds (1f);
		GameStart = true;
		PlayerPrefs.SetInt ("GameStart", 1);
		updateStatus ();
		// UIcheck counts hideTutorial calls, so on level 1 the tutorial panel 10 appears while it
		// has been dismissed at most five times; lastUi 3 lets warning_cancel restore it.
		if (currentlevel == 1 && uicheck <= 5) {
			tempObj = new int[]{ 5, 9, 10};
			SetActiveItem (tempObj);
			tutorial ();
			lastUi = 3;

		} else {
			tempObj = new int[]{ 5, 9 };
			SetActiveItem (tempObj);
			lastUi = 9;
		
		}


		sceneLoaded = true;

		yield return new WaitForSeconds (1f);
		Ad.ShowInterstitialAd ();


		yield return new WaitForSeconds (3f);
		Ad.LoadInterstitialAd ();


	}







	/// <summary>
	/// Needs the Text references found by loadGameAssets, so it must not run before that.
	/// </summary>
	public void updateStatus ()
	{
		Coin_txt.text = PlayerPrefs.GetInt ("Coin", 0) + (string.Empty);
		PText.text = (" " + life + " %");


		parking_txt.text = ("P : " + ParkingAreaLeft);
		level_txt.text = ("LEVEL : " + currentlevel);
	}

	/// <summary>
	/// Shows tut[1] when the stored Controller setting is 0, otherwise tut[0]; does nothing past
	/// level 1.
	/// </summary>
	public void tutorial ()
	{

		

		int tut_checker = PlayerPrefs.GetInt ("Controller");
		if (currentlevel > 1) {
			return;
		}
		if (tut_checker == 0) {
			tut [1].SetActive (true);
			tut [0].SetActive (false);
		} else {

			tut [1].SetActive (false );
			tut [0].SetActive (true);
		}
		

	}

	public void hideTutorial ()
	{
		PlayerPrefs.SetInt ("UIcheck", (PlayerPrefs.GetInt ("UIcheck") + 1));
		tempObj = new int[]{ 5, 9};
		SetActiveItem (tempObj);
		lastUi = 9;
	
	}

	public void coinCollect ()
	{
		PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin", 0) + 100);

		updateStatus ();


	}

	/// <summary>
	/// CarNumber is used 1-based; e.g. car 2 with i 0 reads arrowDistance[1][0].
	/// </summary>
	public void arrowDistance (int i)
	{
	
		arrow.transform.localPosition = trollyData.arrowDistance [CarNumber - 1] [i];
	}



	public void loadCar ()
	{
		CarNumber = PlayerPrefs.GetInt ("car");
		randomCarParking.loadCars ();
	}

	public void loadGameAssets ()
	{

		Debug.Log (CarNumber);


		// Start time is the row-0 entry for this car plus 5 seconds per buyLevel_1 step; e.g.
		// CarNumber 2 with buyLevel_1 at 3 gives 75 + 15 = 90.
		float time = levelTimer [0, CarNumber];
		int timeBonus = PlayerPrefs.GetInt ("buyLevel_1") * 5;
		timer.timeLeft = time + timeBonus;
		life = 100;

		fps = GameObject.Find ("FPS").GetComponent<Text> ();	

		fps.gameObject.SetActive (true);

		PText = GameObject.Find ("P_txt").GetComponent<Text> ();	
		PText.resizeTextMaxSize = 12;
		parking_txt = GameObject.Find ("parking_txt").GetComponent<Text> ();	
		parking_txt.resizeTextMaxSize = 12;

		Coin_txt = GameObject.Find ("coin_txt").GetComponent<Text> ();
		Coin_txt.resizeTextMaxSize = 12;

		level_txt = GameObject.Find ("Distance_mesh").GetComponent<Text> ();
		level_txt.resizeTextForBestFit = true;
		level_txt.resizeTextMaxSize = 12;
		level_txt.horizontalOverflow = HorizontalWrapMode.Overflow;
		updateStatus ();



	}



	public void warning_cancel ()
	{
		Time.timeScale = 1f;

		RandomAd.AdLoaded = false;
		if (lastUi == 9) {
			tempObj = new int[]{ 5, 9 };
			SetActiveItem (tempObj);
		} else if (lastUi == 3) {
			tempObj = new int[]{ 5, 9, 10 };
			SetActiveItem (tempObj);
		} else {
			tempObj = new int[]{ lastUi };
			SetActiveItem (tempObj);
		}
	}

	public void Quit_app ()
	{
		Time.timeScale = 1;

		Application.LoadLevel ("Vehicleselect");
	}


	/// <summary>
	/// GameStart is cleared right after starting loadNewCar, so further calls do nothing until that
	/// coroutine sets it again.
	/// </summary>
	public void enemyDown ()
	{
		if (!GameStart) {
			return;
		}

		StartCoroutine (loadNewCar ());
		GameStart = false;
		PlayerPrefs.SetInt ("GameStart", 0);


	}

	/// <summary>
	/// Moves on to the next car: shows panels 5 and 13, adds 8 to 11 whole seconds (integer
	/// Random.Range excludes 12), refills life, awards 100 coins, then steps RandomCarParking
	/// through its position, new-car and parking-spot updates 0.1 s apart and resumes play after 2
	/// s.
	/// </summary>
	public IEnumerator loadNewCar ()
	{
		tempObj = new int[]{ 5, 13};
		SetActiveItem (tempObj);
		lastUi = 5;


		float _randTime = Random.Range (8, 12);		
		timer.timeLeft += _randTime;
		GameObject time = GameObject.Find ("extraTimer");
		time.GetComponent<Text> ().text = "+" + _randTime;
		life = 100;

		yield return new WaitForSeconds (0.1f);

		randomCarParking.updateCarPostionArray ();

		coinCollect ();

		yield return new WaitForSeconds (0.1f);
		randomCarParking.selectNewCarSpot ();


		yield return new WaitForSeconds (0.1f);
		randomCarParking.selectParkingSpot ();


		yield return new WaitForSeconds (2f);

		GameStart = true;
		tempObj = new int[]{5, 9 };
		SetActiveItem (tempObj);
		lastUi = 5;
		PlayerPrefs.SetInt ("GameStart", 1);
		// saveScore multiplies this count into the level score.
		totalParked++;
		Debug.Log (totalParked + " totalParked");


	}

	/// <summary>
	/// While the failure panel is up (lastUi 1), 100 coins buy one point of life and resume play;
	/// otherwise it calls levelFailed, which does nothing once GameStart is already false.
	/// </summary>
	public void getMoreLife ()
	{
		if (!GameStart && lastUi != 1) {
			return;
		}
		Players [CarNumber - 1].GetComponent<Rigidbody> ().drag = 0.05f;

		if (PlayerPrefs.GetInt ("Coin") >= 100 && lastUi == 1) {

			life++;
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 100);
			updateStatus ();
			tempObj = new int[]{ 5, 9 };
			SetActiveItem (tempObj);
			lastUi = 5;
			GameStart = true;
		} else {
			levelFailed ();
		}
	}

	public void cancelMoreLife ()
	{
		levelFailed ();
	}

	/// <summary>
	/// Offers panel 12 only when 100 coins are available; otherwise it ends play through Timeup.
	/// </summary>
	public void getMoreTimePanel ()
	{
		if (PlayerPrefs.GetInt ("Coin") >= 100) {
			tempObj = new int[]{ 12 };
			SetActiveItem (tempObj);
			lastUi = 12;
		} else {
			Timeup ();
		}
	}

	/// <summary>
	/// Adds 20 seconds for 100 coins; it needs GameStart, so it acts only while play is still
	/// running.
	/// </summary>
	public void getMoreTime ()
	{
		if (!GameStart) {
			return;
		}

		Players [CarNumber - 1].GetComponent<Rigidbody> ().drag = 0.05f;
		if (PlayerPrefs.GetInt ("Coin") >= 100) {
			timer.timeLeft = timer.timeLeft + 20;
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 100);
			updateStatus ();
			tempObj = new int[]{ 5, 9 };
			SetActiveItem (tempObj);
			lastUi = 5;
		} else {
			Timeup ();
		}
	}

	public void cancelMoreTime ()
	{
		Timeup ();
	}

	/// <summary>
	/// Hides every UI entry, then re-shows those whose index is listed; e.g. {5, 9} leaves only
	/// UI[5] and UI[9] active, and listed indices outside UI have no effect.
	/// </summary>
	public void SetActiveItem (int[] obj)
	{
		for (int i = 0; i < UI.Length; i++) {
			if (UI [i]) {

				UI [i].SetActive (false);
			}

			
			for (int j = 0; j < obj.Length; j++) {
				if (obj [j] == i) {

					UI [i].SetActive (true);

				}
			}

		}

	}

	/// <summary>
	/// Freezes time and shows panel 3; lastUi 3 makes warning_cancel restore the HUD with panel 10.
	/// </summary>
	public void Pause ()
	{
		Ad.ShowInterstitialAd ();
		RandomAd.AdLoaded = false;
		Debug.Log ("Pause");
		Time.timeScale = 0f;
		soundhandler.muteSound ();
		tempObj = new int[]{ 3 };
		SetActiveItem (tempObj);
		lastUi = 3;
	}

	public void Resume ()
	{
		soundhandler.muteSound ();
		Time.timeScale = 1;

		tempObj = new int[]{ 5, 9 };
		SetActiveItem (tempObj);
		lastUi = 9;
		Ad.LoadInterstitialAd ();

	}



	/// <summary>
	/// The reloaded scene's Start reads the new CurrentLevel and resets the time scale.
	/// </summary>
	public void Next ()
	{


		Debug.Log ("Next");
		PlayerPrefs.SetInt ("CurrentLevel", currentlevel + 1);
		Application.LoadLevel (Application.loadedLevelName);
	}

	public void Retry ()
	{
		Time.timeScale = 1;

		Application.LoadLevel (Application.loadedLevelName);
		Debug.Log ("Retry");
	}

	public void Level ()
	{
		Debug.Log ("Level");
		Time.timeScale = 1;

		Application.LoadLevel ("Vehicleselect");
	}

	public void Menu ()
	{
		Debug.Log ("Menu");
		Time.timeScale = 1;

		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Runs only when no parking areas are left and play is active. Progress advances only when the
	/// finished level is the newest unlocked one and below 20, stored under CarNLevel for cars 1 to
	/// 4 and under LevelCompleted otherwise.
	/// </summary>
	public void LeveComplete ()
	{
		if (ParkingAreaLeft != 0) {
			return;
		}
		if (!GameStart) {
			return;
		}
		GameStart = false;
		PlayerVehicle.GetComponent<Rigidbody> ().drag = 5;
		// E.g. Car1Level 4 makes unlockedLevel 5; finishing level 5 stores 5, so the next load
		// makes 6 the unlocked level.
		if (unlockedLevel == currentlevel && currentlevel < 20) {
			if (CarNumber == 1) {
				int value = PlayerPrefs.GetInt ("Car1Level");
				PlayerPrefs.SetInt ("Car1Level", value + 1);

			} else if (CarNumber == 2) {
				int value = PlayerPrefs.GetInt ("Car2Level");
				PlayerPrefs.SetInt ("Car2Level", value + 1);
			} else if (CarNumber == 3) {
				int value = PlayerPrefs.GetInt ("Car3Level");
				PlayerPrefs.SetInt ("Car3Level", value + 1);
			} else if (CarNumber == 4) {
				int value = PlayerPrefs.GetInt ("Car4Level");
				PlayerPrefs.SetInt ("Car4Level", value + 1);
			} else {
				int value = PlayerPrefs.GetInt ("LevelCompleted");
				PlayerPrefs.SetInt ("LevelCompleted", value + 1);
			}
		}

		if (currentlevel == 20) {

			tempObj = new int[]{ 2};
			lastUi = 2;
			SetActiveItem (tempObj);

		} else {
			// A new one-element array holds 0, so this shows panel 0.
			tempObj = new int[1] ;
			SetActiveItem (tempObj);
			lastUi = 0;
		}

		saveScore (1);
		Achivement ();
		Ad.ShowInterstitialAd ();
	}


	/// <summary>
	/// Every 5 seconds moves parkingArea[1] to the next child of _EnemyPosition, restarting itself
	/// until every child has been used.
	/// </summary>
	public IEnumerator checkPostion ()
	{
		yield return new WaitForSeconds (5f);
		if (postionNumber < _EnemyPosition.transform.childCount) {

			parkingArea [1].transform.position = _EnemyPosition.transform.GetChild (postionNumber).transform.position;
			parkingArea [1].transform.rotation = _EnemyPosition.transform.GetChild (postionNumber).transform.rotation;

			postionNumber++;
			StartCoroutine (checkPostion ());	


		}

	}

	/// <summary>
	/// Ends play with panel 4 and the lower failure score.
	/// </summary>
	public void Timeup ()
	{

		if (!GameStart) {
			return;
		}
		GameStart = false;
		tempObj = new int[]{ 4 };
		lastUi = 4;
		SetActiveItem (tempObj);
		saveScore (2);
		Ad.ShowInterstitialAd ();
	}

	/// <summary>
	/// Ends play with panel 1, which getMoreLife and cancelMoreLife act on.
	/// </summary>
	public void levelFailed ()
	{
		if (!GameStart) {
			return;
		}
		GameStart = false;
		tempObj = new int[]{ 1 };
		lastUi = 1;
		SetActiveItem (tempObj);
		saveScore (2);
		Ad.ShowInterstitialAd ();

	}

	/// <summary>
	/// 1 means completion and 2 failure or time-up; e.g. 3 cars parked with 40 life scores 3000 +
	/// 2000 = 5000 on completion, or 1500 otherwise. The level score is added to TotalScore, which
	/// Achivement reads.
	/// </summary>
	public void saveScore (int gameState)
	{
		if (gameState == 1) {
			levelscore = totalParked * 1000 + life * 50;
		} else if (gameState == 2) {
		
			levelscore = totalParked * 500;
		
		}


		int finalscore = PlayerPrefs.GetInt ("TotalScore") + levelscore;
		Text score = GameObject.Find ("score_txt").GetComponent<Text> ();
		score.text = ("Score : " + levelscore);
		PlayerPrefs.SetInt ("TotalScore", finalscore);

	}

	/// <summary>
	/// Opens a store page chosen by RandomAd.AdNumber from 0 to 7; any other value opens nothing.
	/// </summary>
	public void AD1 ()
	{
		if (RandomAd.AdNumber == 0) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
		} else if (RandomAd.AdNumber == 1) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
		} else if (RandomAd.AdNumber == 2) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
		} else if (RandomAd.AdNumber == 3) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
		} else if (RandomAd.AdNumber == 4) {
		
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
		} else if (RandomAd.AdNumber == 5) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
		} else if (RandomAd.AdNumber == 6) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		} else if (RandomAd.AdNumber == 7) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
		}


	}



	/// <summary>
	/// Requests every score-threshold achievement the stored total has reached, including ones
	/// passed on earlier completions.
	/// </summary>
	void  Achivement(){
		int finalscore = PlayerPrefs.GetInt ("TotalScore");
		if (finalscore >= 100000) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("achievement_100000");
		}
		if (finalscore >= 200000) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("achievement_200000");
		}
		if (finalscore >= 500000) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("achievement_500000");
		}
		if (finalscore >= 1000000) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("achievement_1000000");
		}
		if (finalscore >= 2000000) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement("achievement_2000000");
		}

	}
}
