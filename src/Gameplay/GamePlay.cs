/*
 * Runs one level. Start launches Initializ, which loads the chosen car and level from PlayerPrefs,
 * places the car at the first path point and spawns a hidden target at each later point. It then
 * counts down and shows the first target. enemyDown reveals targets one by one. LeveComplete,
 * Timeup and levelFailed each end the level by clearing GameStart, so only the first of them takes
 * effect, then save the score and show a result panel. Panels are indexes into UI, switched by
 * SetActiveItem, and lastUi says which set to restore. Coins, progress, score and settings persist
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GamePlay : MonoBehaviour {
	
	private Image  CollisionSprite;
	private Text Life_txt;
	private Text fps;
	private Text parking_txt;
	private Text Coin_txt;
	private Text Level_txt;
	private bool sceneLoaded;
	private bool showTime;

	
	/// <summary>
	/// Targets in path order after the start point. Index totalParking - ParkingAreaLeft is the one
	/// currently shown. The last slot stays empty because the first path point holds the player.
	/// </summary>
	private GameObject[] parkingArea;
	private GameObject player;
	/// <summary>
	/// Static, so CarGameplay can read it without a reference. Every level ending checks and clears
	/// it, so later ending calls return early.
	/// </summary>
	public static bool GameStart;
	private int totalParking;
	public static int ParkingAreaLeft;
	private int totalParked;
	public Sprite[] StartSprite;
	public GameObject[] UI;
	public GameObject[] Players;
	public static GameObject parkingBG;
	
	public GameObject[] tut;
	public GameObject arrow;
	public GameObject shadow;
	public GameObject Force;
	[HideInInspector]
	public GameObject PlayerVehicle;
	[HideInInspector]
	public int CarNumber;


	private int newestLevel;
	[HideInInspector]
	public int currentlevel;
	private int life;
	
	/// <summary>
	/// UI index of the panel set last shown. The back key and warning_cancel restore from it: 9
	/// means the HUD {5,9}.
	/// </summary>
	private int lastUi;
	/// <summary>
	/// Base seconds per level. The row is CarNumber-1 for cars 1..4 and the column is
	/// currentlevel-1 for levels 1..20.
	/// </summary>
	private int[,]  levelTimer = new int[4,20]
	{
		{45,40,75,100,65,125,220,90,115,235,210,150,165,220,170,250,230,290,430,510},
		{45,40,75,100,65,125,220,90,115, 235	,210	,150	,165 ,220	,170,	250,	230,	290	,430,	510},
		{ 35, 35	, 55	, 65	, 50	, 100	, 105 ,50	, 70 , 190,	150	, 140, 	170	, 155	, 170,	185,	190	, 220, 	330,	340},
		{ 30,  35	, 60	, 100	, 35	, 90	, 130, 	65	, 75 ,  220,	125	,135, 	170	, 175	, 160,	200	 ,204	, 271,	365,	320}
	
	};
	/// <summary>
	/// Bonus seconds added on top of levelTimer, with the same row and column indexing.
	/// </summary>
	private int[,]  extraTime = new int[4,20]
	{
		{50,50,45,45,40,40,35,35,30,30,25,25,20,20,15,15,10,10,5,5},
		{25,25,22,22,20,20,16,16,15,15,12,12,10,10,7,7,5,5,5,5},
		{25,25,22,22,20,20,16,16,15,15,12,12,10,10,7,7,5,5,5,5},
		{25,25,22,22,20,20,16,16,15,15,12,12,10,10,7,7,5,5,5,5}
		
	};
	private int totalCoin;
	private int levelscore;
	private int postionNumber;
	public GameObject _EnemyPosition;
	public GameObject[] Enemy_;
	/// <summary>
	/// Scratch list of UI indexes handed to SetActiveItem.
	/// </summary>
	int[] tempObj ;
	int[] newvalue ;
	int randomNumber ;
	int parkingAreaAdded;
	int nextValue;
	bool newValue;
	bool playerPlaced;
	private TrollyManagement trollyData ;
	
	private soundControll soundhandler;
	
	private GameObject carload ;
	private AD Ad ;
	public GameObject EnemyContainer;
	
	/// <summary>
	/// Static fields keep their values across scene reloads done by Retry and Next, so GameStart
	/// and levelDone are reset here. timeScale is reset too, since pausing sets it to 0.
	/// </summary>
	void Start ()
	{
		Ad = (AD) GetComponent(typeof(AD));
		GameStart = false;
		Time.timeScale = 1;
		sceneLoaded = false;
		levelDone = 0;
		
		StartCoroutine(Initializ());
		
		 soundhandler = transform.GetComponent<soundControll>();
		 soundhandler.sound_();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
					
	}
	
	void Update ()
	{
		
		// Aims the guide arrow at the current target. With 3 targets, once all are parked the
		// index is 3, the unused empty slot, and the null check skips it.
		if(GameStart == true && parkingArea.Length > 0 && sceneLoaded == true)
		{
			if(parkingArea[totalParking - ParkingAreaLeft])
			arrow.transform.LookAt(parkingArea[totalParking - ParkingAreaLeft].transform);
		}
		
		// The back key opens warning panel 8 and freezes time. Pressing it again resumes: lastUi 9
		// gives {5,9}, 3 gives {5,9,10}, and any other value shows just that panel.
		if(Input.GetKeyDown(KeyCode.Escape) && sceneLoaded == true)
		{
			RandomAd.AdLoaded = false ;

			if(!UI[8].activeSelf)
			{
				tempObj  = new int[]{8};
				SetActiveItem(tempObj);
				Time.timeScale = 0;
			}
			else
			{
				Time.timeScale = 1;
				if(lastUi == 9)
				{
					tempObj  = new int[]{5,9};
					SetActiveItem(tempObj);
				}
				else if(lastUi == 3)
				{
					tempObj  = new int[]{5,9, 10};
					SetActiveItem(tempObj);
				}
				else 
				{
					tempObj  = new int[]{lastUi};
					SetActiveItem(tempObj);
				}
			}
		}
	}
		
	
	
	/// <summary>
	/// Order matters here. TrollyManagement.Start is called directly so its level tables exist
	/// before loadCar reads them. loadCar must run before loadGameAssets, which indexes the timers
	/// by CarNumber and currentlevel.
	/// </summary>
	IEnumerator Initializ()
	{
		
		trollyData = this.GetComponent<TrollyManagement>();
		trollyData.Start();
		loadCar();
		
		loadGameAssets();
		
		tempObj  = new int[]{6};
		SetActiveItem(tempObj);
		lastUi = 6;
		
		arrowDistance(0);
		yield return new WaitForSeconds (0.1f);

		// Components are looked up by name, so the vehicle prefab must carry CarController,
		// CarAudio and CarUserControl.
		MonoBehaviour carControll = PlayerVehicle.GetComponent("CarController") as MonoBehaviour;
		MonoBehaviour carAudio = PlayerVehicle.GetComponent("CarAudio") as MonoBehaviour;
		MonoBehaviour carUserControl = PlayerVehicle.GetComponent("CarUserControl") as MonoBehaviour;
		
			carAudio.enabled = true;
			carUserControl.enabled = true;
			carControll.enabled = true;
			
		transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
		 transform.GetComponent<AudioSource>().enabled = true;
		
		
		yield return new WaitForSeconds (1f);
		
		
		int uicheck = PlayerPrefs.GetInt("UIcheck");
		// The first path point holds the player, so the target count is Length - 1. For example, a
		// 4-point path gives 3 targets and ParkingAreaLeft 3.
		totalParking = (parkingArea.Length - 1);
		ParkingAreaLeft = totalParking;
			
		UI[6].gameObject.GetComponent<Image>().overrideSprite  = StartSprite[0];
		yield return new WaitForSeconds (1);
		UI[6].gameObject.GetComponent<Image>().overrideSprite  = StartSprite[1];
		// The first target's levelModeMix entry picks whether the first or second target supplies
		// parkingBG.
		if(trollyData.levelModeMix[currentlevel-1][totalParking - ParkingAreaLeft] == 0)
		{
			parkingBG = parkingArea[0].transform.GetChild(0).gameObject;
		}
		else 
		{
			parkingBG = parkingArea[1].transform.GetChild(0).gameObject;
		}
		
		parkingArea[0].SetActive(true);
		
		yield return new WaitForSeconds (1);
		
		GameStart = true;
		
		updateStatus();
		
		// On level 1 the tutorial overlay (UI 10) keeps showing until UIcheck passes 5.
		// hideTutorial adds one each time it is dismissed.
		if(currentlevel == 1 && uicheck <=5)
		{
			tempObj  = new int[]{5,9, 10};
			SetActiveItem(tempObj);
			tutorial();
			lastUi = 3;	
		}
		else 
		{
			tempObj  = new int[]{5,9};
			SetActiveItem(tempObj);
			lastUi = 9;
		}
		
		// Physics takes over the vehicle only after the countdown.
		PlayerVehicle.GetComponent<Rigidbody>().isKinematic = false;
		sceneLoaded = true;
		Debug.Log(newestLevel +" "+ currentlevel);
		
		Ad.RequestInterstitial();
	}
	
	public void updateStatus()
	{
		Coin_txt.text = PlayerPrefs.GetInt("Coin") +"";
		Life_txt.text = "Life : "+ life;
		parking_txt.text =  "P : "+ParkingAreaLeft;
		
		Level_txt.text = "LEVEL : "+currentlevel  ;
		
	}
	
	public void tutorial()
	{
		 int controller = PlayerPrefs.GetInt("Controller");
		 if(currentlevel > 1)
		{
			return ;
		}
		if(controller == 0)
		{
			tut[1].SetActive(true);
			tut[0].SetActive(false);
		}
		else 
		{
			tut[1].SetActive(false);
			tut[0].SetActive(true);
		}
	}
	
	public void hideTutorial()
	{
		PlayerPrefs.SetInt("UIcheck", PlayerPrefs.GetInt("UIcheck")+1);
		tempObj  = new int[]{5,9};
		SetActiveItem(tempObj);
		lastUi = 9;	
			
	}
	
	public void coinCollect()
	{
		totalCoin = totalCoin + 100;
		int coin = PlayerPrefs.GetInt("Coin") + 100;
		PlayerPrefs.SetInt("Coin", coin);
		
		Debug.Log(totalCoin);
		updateStatus();
	}
	
	public void arrowDistance( int i)
	{
			arrow.transform.localPosition = trollyData.arrowDistance[CarNumber-1][i];	
	}
	
	
	/// <summary>
	/// newestLevel is one past the stored progress for the chosen car; for example, Car2Level 4
	/// gives 5. A car number outside 1..4 falls back to LevelCompleted.
	/// </summary>
	public void loadCar()
	{
		
		 CarNumber = PlayerPrefs.GetInt("car");
		 if(CarNumber == 1)
		 {
			 newestLevel = PlayerPrefs.GetInt("Car1Level") + 1;
		 }
		 else if(CarNumber == 2)
		 {
			 newestLevel = PlayerPrefs.GetInt("Car2Level") + 1;
		 }
		 else if(CarNumber == 3)
		 {
			 newestLevel = PlayerPrefs.GetInt("Car3Level") + 1;
		 }
		 else if(CarNumber == 4)
		 {
			 newestLevel = PlayerPrefs.GetInt("Car4Level") + 1;
		 }
		 else 
		 {
			 newestLevel = PlayerPrefs.GetInt("LevelCompleted") + 1;
		 }
		
		
		
		PlayerVehicle = (GameObject) Instantiate(Players[CarNumber-1], transform.position, transform.rotation);
		
		// This object becomes a child of the spawned vehicle, so it moves with the car.
		transform.parent = PlayerVehicle.transform;
		PlayerPrefs.SetString("carName", PlayerVehicle.name);
		
		
		GameStart = true;
		ParkingTrigger.PlayerCar = PlayerVehicle;
		// Spawn point markers are hidden, but their transforms still supply the positions and
		// rotations.
		newvalue = new int[_EnemyPosition.transform.childCount];
		for( int i =0 ; i< _EnemyPosition.transform.childCount; i++)
		{
			newvalue[i] = 100;
			_EnemyPosition.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
		}
		
		currentlevel = PlayerPrefs.GetInt("CurrentLevel");
		
		 parkingArea = new GameObject[trollyData.levelPath[currentlevel-1].Length];
		
		for(int x= 0 ; x< trollyData.levelPath[currentlevel-1].Length; x++)
		{
			// Only the first path point places the player. Each later point spawns one hidden
			// target into parkingArea[parkingAreaAdded], in path order.
			if(!playerPlaced)
			{
				
				playerPlaced = true;
				PlayerVehicle.transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.rotation;
				PlayerVehicle.transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.position;
				
			}
			else 
			{
				// Odd path indexes get a load object from modeTwoLoad, chosen by Trolly, when the
				// car's LoadType is nonzero. The exception is LoadType 2 with levelModeMix 0,
				// which gets Enemy_[0], as even indexes do. For example, x=1 gives a load and x=2
				// gives Enemy_[0].
				if(x % 2 == 1 && trollyData.LoadType[CarNumber-1] != 0)
				{
					
					if(trollyData.LoadType[CarNumber-1] == 2 && trollyData.levelModeMix[currentlevel-1][x] == 0)
					{
						GameObject temp = (GameObject)Instantiate(Enemy_[0], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.rotation);
						temp.transform.parent = EnemyContainer.transform;
						temp.SetActive(false);
						parkingArea[parkingAreaAdded] = temp;
					}
					else
					{
						
						GameObject temp =  (GameObject)Instantiate(trollyData.modeTwoLoad[CarNumber-1][trollyData.Trolly[currentlevel-1][x]], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.rotation);
						temp.transform.parent = EnemyContainer.transform;
						parkingArea[parkingAreaAdded] = temp;
						temp.SetActive(false);
					}
				}
				else 
				{
					GameObject temp = (GameObject)Instantiate(Enemy_[0], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel-1][x]).transform.rotation);
					temp.transform.parent = EnemyContainer.transform;
					temp.SetActive(false);
					parkingArea[parkingAreaAdded] = temp;
				}
				
				parkingAreaAdded = parkingAreaAdded +1;
			}
		}
		
	}
	
	public void loadGameAssets()
	{
		timer.currentLevel = currentlevel;
		// Countdown seconds are base plus extra plus 10. For example, car 1 on level 3 gives 75 +
		// 45 + 10 = 130.
		timer.timeLeft = levelTimer[CarNumber-1, (currentlevel-1)] + extraTime[CarNumber-1, (currentlevel-1)] + 10;
		// These objects are found by name, so each must exist and be active in the scene when this
		// runs.
		CollisionSprite = GameObject.Find("CollisionSprite").GetComponent<Image>();
		CollisionSprite.enabled = false;
		
		
		life = 3;
		
		fps = GameObject.Find("FPS").GetComponent<Text>();
		fps.gameObject.SetActive(true);
		
		Life_txt = GameObject.Find("P_txt").GetComponent<Text>();
		Life_txt.resizeTextMaxSize = 12;
		
		parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
		
		parking_txt.resizeTextMaxSize = 12;
		
		Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
		Coin_txt.resizeTextMaxSize =12;
		
		Level_txt = GameObject.Find("Distance_mesh").GetComponent<Text>();
		Level_txt.resizeTextForBestFit = true;
		Level_txt.resizeTextMaxSize = 12;
		Level_txt.horizontalOverflow = HorizontalWrapMode.Overflow;
		
		updateStatus();
	}
	
	/// <summary>
	/// Closes the warning panel. Unlike the back key, lastUi 3 restores only panel 3.
	/// </summary>
	public void warning_cancel()
	{
		
		Time.timeScale = 1;
		RandomAd.AdLoaded = false ;
		if(lastUi == 9)
		{
			tempObj  = new int[]{5,9};
			SetActiveItem(tempObj);
		}
		else 
		{
			tempObj  = new int[]{lastUi};
			SetActiveItem(tempObj);
		}
	}
	
	public void Quit_app()
	{
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");	
	}
	
	/// <summary>
	/// Called per finished target: it counts it, pays 100 coins and reveals the next one. With 3
	/// targets, the first finish leaves ParkingAreaLeft at 2 and activates index 3-2=1. At zero it
	/// returns early and leaves the ending to LeveComplete, which checks ParkingAreaLeft.
	/// </summary>
	public void enemyDown()
	{
		ParkingAreaLeft = ParkingAreaLeft -1;
		totalParked = totalParked +1 ;
		
		coinCollect();
		if(ParkingAreaLeft ==0)
		{
			return ;
		}
		parkingArea[totalParking - ParkingAreaLeft ].SetActive(true);
		ParkingTrigger.parked = false;
		
		updateStatus();
	}
	
	/// <summary>
	/// Each hit removes one life, never going below 0, and flashes CollisionSprite for 1.5 seconds.
	/// At zero lives, a player with at least 100 coins gets panel 11 to buy a life; otherwise the
	/// level fails.
	/// </summary>
	public IEnumerator collisioneffect()
	{
		if(life > 0)
		life = life -1;
		updateStatus();
		CollisionSprite.enabled = true;
		yield return new WaitForSeconds (1.5f);
		CollisionSprite.enabled = false;

		if(life <= 0 && PlayerPrefs.GetInt("Coin") >= 100)
		{
				tempObj  = new int[]{11};
				SetActiveItem(tempObj);
				lastUi = 11;
		}
		else if(life <= 0)
		{
			levelFailed();		
		}
	}
	
	
	/// <summary>
	/// Buys a life only from panel 11 with at least 100 coins, then returns to the HUD. Any other
	/// case fails the level.
	/// </summary>
	public  void getMoreLife()
	{
		
		if(GameStart == false )
		{
			return ;
		}
		
		Players[CarNumber-1].GetComponent<Rigidbody>().drag = 0.05f ;
		
		if(PlayerPrefs.GetInt("Coin") >= 100 && lastUi == 11)
		{
			life = life + 1;
			int coin = PlayerPrefs.GetInt("Coin");
			PlayerPrefs.SetInt("Coin", coin -100);
			updateStatus();
			tempObj  = new int[]{5,9};
			SetActiveItem(tempObj);
			lastUi = 5;
		}
		else 
		{
			levelFailed();
		}
		
	}
	
	public void cancelMoreLife()
	{
		levelFailed();
	}
	
	/// <summary>
	/// Offers panel 12 to buy time when at least 100 coins are held; otherwise time runs out at
	/// once.
	/// </summary>
	public void getMoreTimePanel()
	{
		if(PlayerPrefs.GetInt("Coin") >= 100)
		{
			tempObj  = new int[]{12};
			SetActiveItem(tempObj);
			lastUi = 12;
		}
		else 
		{
			Timeup();
		}
	}
	
	public  void getMoreTime()
	{
		
		
		if(GameStart == false )
		{
			return ;
		}
		
		Players[CarNumber-1].GetComponent<Rigidbody>().drag = 0.05f ;
		
		// 100 coins buy 20 more seconds on the shared timer.
		if(PlayerPrefs.GetInt("Coin") >= 100)
		{
			timer.timeLeft += 20;
			int coin = PlayerPrefs.GetInt("Coin");
			PlayerPrefs.SetInt("Coin", coin -100);
			updateStatus();
			tempObj  = new int[]{5,9};
			SetActiveItem(tempObj);
			lastUi = 5;
		}
		else 
		{
			Timeup();
		}
		
	}
	
	public void cancelMoreTime()
	{
		Timeup();
	}
	
	
	/// <summary>
	/// Hides every UI entry, then shows those whose index is listed; indexes outside UI are
	/// ignored. Null entries are skipped when hiding but not when showing, so every listed index
	/// must hold an object.
	/// </summary>
	public  void SetActiveItem(int[]  obj)
	{
		for(int i = 0; i < UI.Length ; i++)
		{
			if(UI[i])
			UI[i].SetActive(false);
			
			for(int x = 0; x< obj.Length; x++)
			{
				if(obj[x] == i)
				UI[i].SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Shows an interstitial, freezes time and opens pause panel 3.
	/// </summary>
	public void Pause()
	{	
		 Ad.ShowInterstitial();
		RandomAd.AdLoaded = false ;
		Debug.Log("Pause");
		Time.timeScale = 0;
		soundhandler.muteSound();
		tempObj  = new int[]{3};
		SetActiveItem(tempObj);
		lastUi = 3;		
	}
	
	public void Resume()
	{
	
		soundhandler.muteSound();
		Time.timeScale = 1;
		tempObj  = new int[]{5,9};
		SetActiveItem(tempObj);
		lastUi = 9;
		
		Ad.RequestInterstitial();
	}
	
    /// <summary>
    /// Stores the next level number and reloads this scene; Start then reads CurrentLevel again.
    /// </summary>
    public void Next()
	{
		Debug.Log("Next");
		PlayerPrefs.SetInt("CurrentLevel", currentlevel+1);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	public void Retry()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevelName);
		Debug.Log("Retry");
	}
	
	public void Level()
	{
		Debug.Log("Level");
		Time.timeScale = 1;
		Application.LoadLevel("LevelSelection");		
	}
	
	public void Menu()
	{
		Debug.Log("Menu");
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
		
	}
	public  static int levelDone;
	/// <summary>
	/// Runs only once all targets are done and play is live. Progress for this car advances only
	/// when the newest unlocked level below 20 is played. For example, Car1Level 2 gives
	/// newestLevel 3, and finishing level 3 stores 3. Level 20 shows panel 2; every other level
	/// shows panel 0.
	/// </summary>
	public  void LeveComplete()
	{
		if(ParkingAreaLeft != 0)
		{
			return;
		}
		
		if(!GameStart)
		return ;
		GameStart = false;
		PlayerVehicle.GetComponent<Rigidbody>().drag = 5.0f;
		if(newestLevel == currentlevel && currentlevel < 20)
		{
			if(CarNumber == 1)
			{
				int i = PlayerPrefs.GetInt("Car1Level");
				PlayerPrefs.SetInt("Car1Level", i+1);
			}
			else if(CarNumber == 2)
			{
				int i = PlayerPrefs.GetInt("Car2Level");
				PlayerPrefs.SetInt("Car2Level", i+1);
			}
			else if(CarNumber == 3)
			{
				int i = PlayerPrefs.GetInt("Car3Level");
				PlayerPrefs.SetInt("Car3Level", i+1);
			}
			else if(CarNumber == 4)
			{
				int i = PlayerPrefs.GetInt("Car4Level");
				PlayerPrefs.SetInt("Car4Level", i+1);
			}
			else 
			{
				int i = PlayerPrefs.GetInt("LevelCompleted");
				PlayerPrefs.SetInt("LevelCompleted", i+1);
			}
			
		}
		
		if(currentlevel == 20)
		{
			 tempObj  = new int[]{2};
			SetActiveItem(tempObj);
			lastUi = 2;
		}
		else 
		{
			 tempObj  = new int[]{0};
			SetActiveItem(tempObj);
			lastUi = 0;
		}
		
		saveScore(1);
		 Ad.ShowInterstitial();
	}

	/// <summary>
	/// Every 5 seconds, moves the second target to the next spawn point and restarts itself until
	/// all spawn points have been used.
	/// </summary>
	public IEnumerator checkPostion()
	{
		yield return new WaitForSeconds (5.0f);
		if(postionNumber < _EnemyPosition.transform.childCount)
		{
			parkingArea[1].transform.position = _EnemyPosition.transform.GetChild(postionNumber).transform.position;
			parkingArea[1].transform.rotation = _EnemyPosition.transform.GetChild(postionNumber).transform.rotation;
			
			postionNumber = postionNumber + 1;
			StartCoroutine(checkPostion());
		}
	}
	
	/// <summary>
	/// Uses the same guard as the other endings. It shows panel 4 and scores parked targets only.
	/// </summary>
	public void Timeup()
	{
		if(!GameStart)
		return ;
		GameStart = false;
		 tempObj  = new int[]{4};
		lastUi = 4;
		SetActiveItem(tempObj);
		saveScore(2);
		 Ad.ShowInterstitial();
	}

	
	
	public void levelFailed()
	{
		if(!GameStart)
		return ;
		
		// Turns off the vehicle's CarGameplay, so rolls and collisions stop reporting.
		MonoBehaviour script = PlayerVehicle.GetComponent("CarGameplay") as MonoBehaviour;
		script.enabled = false;
		
		GameStart = false;
		 tempObj  = new int[]{1};
		lastUi = 1;
		SetActiveItem(tempObj);
		saveScore(2);
		 Ad.ShowInterstitial();
		
	}
	
	
	/// <summary>
	/// A win (1) scores 1000 per target, 500 per life and 10 per whole second left. For example, 3
	/// targets, 2 lives and 45.7 seconds give 3000 + 1000 + 450 = 4450. A loss (2) counts only
	/// parked targets. Any other value keeps the previous levelscore. The result is added to
	/// TotalScore.
	/// </summary>
	public  void saveScore( int gameState)
	{
		if(gameState == 1)
		{
			levelscore = (totalParked* 1000) +  (life * 500) + ((int)timer.timeLeft * 10);
		}
		else if(gameState == 2)
		{
			levelscore = (totalParked* 1000);
		}
		
		int totalScore = PlayerPrefs.GetInt("TotalScore") + levelscore;
		
		Text score = GameObject.Find("score_txt").GetComponent<Text>();
		score.text = "Score : "+levelscore;
		score.resizeTextMaxSize = 15;
		PlayerPrefs.SetInt("TotalScore", totalScore);
		StartCoroutine(showScore());
	}
	
	/// <summary>
	/// Brakes the car, then every 2 seconds freezes it and switches the text between score and time
	/// left. It restarts itself for as long as this component runs, so the first switch shows the
	/// time.
	/// </summary>
	public IEnumerator showScore()
	{
		PlayerVehicle.GetComponent<Rigidbody>().drag = 5.0f ;
		yield return new WaitForSeconds (2);
		PlayerVehicle.GetComponent<Rigidbody>().isKinematic = true;
		Text score = GameObject.Find("score_txt").GetComponent<Text>();
		if(showTime)
		{
			score.text = "Score : "+levelscore;
		}
		if(!showTime)
		{
			score.text = "Time : "+(int)timer.timeLeft;
		}
		
		showTime = !showTime;
		StartCoroutine(showScore());
		
	}
	
	/// <summary>
	/// Opens a store page chosen by RandomAd.AdNumber 0..7; any other value opens nothing.
	/// </summary>
	public void AD1()
	{
		
		if(RandomAd.AdNumber ==  0)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
		}
		else if(RandomAd.AdNumber == 1)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
		}
		else if(RandomAd.AdNumber == 2)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
		}
		else if(RandomAd.AdNumber == 3)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
		}
		else if(RandomAd.AdNumber == 4)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
		}
		else if(RandomAd.AdNumber == 5)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
		}
		else if(RandomAd.AdNumber == 6)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
		}
		else if(RandomAd.AdNumber == 7)
		{
			 Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
		}
		
		
		
	}
}
