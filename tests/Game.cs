/*
 * Drives the game's scenes through xUnit tests: each one loads a scene, lets game time pass, then
 * reads PlayerPrefs, on-screen texts and the captured console output. Play is the shared base, and
 * its helpers load scenes, find objects and scripts, and deliver trigger and collision messages.
 * xUnit makes a new instance for each test, so Play's constructor clears saves and the global
 * audio pause before every test. Jobs walks the player-facing flows from splash to ads, and Rules
 * checks progress, prices, scores and coin-paid extras. Tests run one at a time because console
 * output, PlayerPrefs and static fields are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	/// <summary>
	/// The constructor sends console output here, so assertions search it for lines such as
	/// "[draw]", "[url]", "[quit]", "[vibrate]" and "[error]".
	/// </summary>
	protected StringWriter output = new StringWriter();

	/// <summary>
	/// Runs before every test, so saved prefs start empty and the static audio pause, which
	/// SoundOnOff turns on, is reset.
	/// </summary>
	protected Play()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		AudioListener.pause = false;
	}

	protected static void Frames(float seconds)
	{
		Engine.Wait(seconds);
	}

	/// <summary>
	/// After LoadLevel the new scene is not yet in place (LoadingScreenDrawsOnlyWhileLoading sees
	/// the loading screen first), so 0.04 s of frames run before any assertion.
	/// </summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Frames(0.04f);
	}

	/// <summary>
	/// FindObjectOfType returns UnityEngine.Object, and the cast through object lets T stay
	/// unconstrained.
	/// </summary>
	protected static T Script<T>() { return (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T)); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	/// <summary>
	/// GameObject.Find skips inactive objects, so this is true only for an object that exists and
	/// is active.
	/// </summary>
	protected static bool Shown(string name) { return Find(name) != null; }

	/// <summary>
	/// After loading it waits 3.2 s, past the point where LevelStart still sees "go" and already
	/// sees the HUD texts filled in.
	/// </summary>
	protected static GamePlay Level(int car, int level)
	{
		PlayerPrefs.SetInt("car", car);
		PlayerPrefs.SetInt("CurrentLevel", level);
		PlayerPrefs.SetInt("UIcheck", 6);
		Load("Level1");
		Frames(3.2f);
		return Script<GamePlay>();
	}

	/// <summary>
	/// One frame runs after the message so the game reacts before assertions; OnTriggerExit is
	/// passed where a load leaves the bed.
	/// </summary>
	protected static void Touch(string a, string b, string message = "OnTriggerEnter")
	{
		Engine.Contact(Find(a), Find(b), message);
		Engine.Frame();
	}

	/// <summary>
	/// Sends a collision with the Wall object and one default contact point, then lets 1.6 s pass;
	/// in CrashAndMoreLife a single such crash costs one life.
	/// </summary>
	protected static void Crash(string car)
	{
		Engine.Send(Find(car), "OnCollisionEnter", new Collision { gameObject = Find("Wall"), contacts = new ContactPoint[1] });
		Frames(1.6f);
	}
}

public class Jobs : Play
{
	[Fact]
	public void SplashOpensTheMainMenu()
	{
		Load("Splash");
		// Still Splash at about 3.44 s and MainMenu by about 3.64 s, which pins the switch between
		// the two.
		Frames(3.4f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Frames(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreenDrawsOnlyWhileLoading()
	{
		Load("Splash");
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		Assert.Contains("[draw] loading 800x480", output.ToString());
		Frames(0.1f);
		Assert.True(Shown("LoadingScreen"));
		// Clearing the captured text keeps only what is printed from here on, so no "[draw]" shows
		// drawing stopped once loading ended.
		output.GetStringBuilder().Clear();
		Frames(0.1f);
		Assert.DoesNotContain("[draw]", output.ToString());
	}

	[Fact]
	public void MainMenuSavesDefaultsOnce()
	{
		Load("MainMenu");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVolumeLevel"));
		Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { PlayerPrefs.GetInt("car1"), PlayerPrefs.GetInt("car"), PlayerPrefs.GetInt("Controller"), PlayerPrefs.GetInt("soundOnOff") });
		Assert.Equal("True", PlayerPrefs.GetString("AD"));
		// Values changed after the first load must survive the second load, which shows the
		// defaults are written only when missing.
		PlayerPrefs.SetFloat("VolumeLevel", 0.8f);
		PlayerPrefs.SetInt("TotalScore", 1234);
		Load("MainMenu");
		Assert.Equal(0.8f, Find("MainMenu").GetComponent<AudioSource>().volume);
		Assert.Equal("Score : 1234", Text("ScoreText"));
	}

	[Fact]
	public void SoundOnOff()
	{
		Load("MainMenu");
		Script<MainMenuBttn_Click>().soundOnOff();
		Assert.True(AudioListener.pause);
		Assert.Equal("sound_off", Find("SoundBttn").GetComponent<Image>().overrideSprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("soundOnOff"));
		// The pause is global and survives scene loads until LevelSelection reads soundOnOff 0 and
		// unpauses.
		Load("Vehicleselect");
		Assert.True(AudioListener.pause);
		PlayerPrefs.SetInt("soundOnOff", 0);
		Load("LevelSelection");
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ExitWarning()
	{
		Load("MainMenu");
		Engine.keys.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Shown("WarningPanel"));
		MainMenuBttn_Click menu = Script<MainMenuBttn_Click>();
		// While the warning is up, play and Moregames must do nothing: the scene stays MainMenu
		// and no URL opens.
		menu.play();
		menu.Moregames();
		Frames(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.DoesNotContain("[url]", output.ToString());
		menu.warning_cancel();
		Assert.False(Shown("WarningPanel"));
		menu.Quit_app();
		Assert.Contains("[quit]", output.ToString());
	}

	[Fact]
	public void ResetGame()
	{
		Load("MainMenu");
		PlayerPrefs.SetInt("Coin", 500);
		PlayerPrefs.SetFloat("VolumeLevel", 0.1f);
		Script<MainMenuBttn_Click>().resetGame();
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("car1"));
	}

	[Fact]
	public void PlayAndMoreGames()
	{
		Load("MainMenu");
		Script<MainMenuBttn_Click>().Moregames();
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example%20Studio", output.ToString());
		Script<MainMenuBttn_Click>().play();
		Frames(0.04f);
		Assert.Equal("Vehicleselect", Application.loadedLevelName);
	}

	[Fact]
	public void BrowseVehicles()
	{
		Load("Vehicleselect");
		CarSelection shop = Script<CarSelection>();
		Assert.False(Find("Prev").GetComponent<Button>().interactable);
		// Four presses from the first vehicle reach carNumber 4, where Next stops being
		// interactable; that vehicle is locked and costs 20000.
		for (int i = 0; i < 4; i++) shop.right_bttn();
		Assert.Equal(4, CarSelection.carNumber);
		Assert.False(Find("Next").GetComponent<Button>().interactable);
		Assert.Equal("car4", Find("Car").GetComponent<Image>().overrideSprite.name);
		Assert.True(Find("LockIcon").GetComponent<Image>().enabled);
		Assert.Equal("20000", Text("CostText"));
		Assert.True(Shown("Buy"));
		shop.busselection(2);
		Frames(0.1f);
		float width = Find("Speed").GetComponent<Image>().rectTransform.sizeDelta.x;
		// Only a negative width between -99 and -1 is required 0.1 s after picking vehicle 2, not
		// an exact value.
		Assert.InRange(width, -99f, -1f);
	}

	[Fact]
	public void BuyVehicleAndStore()
	{
		PlayerPrefs.SetInt("Coin", 6000);
		Load("Vehicleselect");
		CarSelection shop = Script<CarSelection>();
		// Vehicle 2 costs 5000, so 6000 coins leave 1000; vehicle 3 costs more than the 1000 left,
		// so the store panel opens instead of a purchase.
		shop.busselection(2);
		shop.Buy_bttn();
		Assert.Equal(1000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.False(Find("LockIcon").GetComponent<Image>().enabled);
		Assert.False(Shown("Cost"));
		Assert.Equal("1000", Text("TotalCoin"));
		shop.busselection(3);
		shop.Buy_bttn();
		Assert.True(Shown("StorePanel"));
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		shop.storeBttn();
		Assert.False(Shown("StorePanel"));
		shop.store();
		Assert.True(Shown("StorePanel"));
	}

	[Fact]
	public void DriveAndBack()
	{
		PlayerPrefs.SetInt("car2", 1);
		Load("Vehicleselect");
		// Vehicle 3 is locked, so Drive leaves "car" at 0, the value after DeleteAll; vehicle 2
		// was unlocked through its pref and can be driven.
		Script<CarSelection>().busselection(3);
		Script<CarSelection>().Drive_bttn();
		Assert.Equal(0, PlayerPrefs.GetInt("car"));
		Load("Vehicleselect");
		Script<CarSelection>().busselection(2);
		Script<CarSelection>().Drive_bttn();
		Frames(0.04f);
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Load("Vehicleselect");
		Engine.keys.Add(KeyCode.Escape);
		Frames(0.04f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ChooseALevel()
	{
		PlayerPrefs.SetInt("car", 1);
		// Progress 2 for car 1 opens levels up to 3; one page shows levels 1 to 10, and right_bttn
		// moves to the page starting at 11.
		PlayerPrefs.SetInt("Car1Level", 2);
		Load("LevelSelection");
		Assert.True(Find("3_level").GetComponent<Button>().interactable);
		Assert.False(Find("4_level").GetComponent<Button>().interactable);
		Assert.Equal("10", Find("10_level").transform.GetChild(0).GetComponent<Text>().text);
		Assert.False(Shown("11_level"));
		Script<LevelSelection>().right_bttn();
		Assert.True(Shown("11_level"));
		Assert.False(Shown("1_level"));
		Script<LevelSelection>().left_bttn();
		// A pointer event whose selected object is the 3_level button must store 3 as CurrentLevel
		// and open the Level1 scene.
		Script<LevelSelection>().bttnDown(new BaseEventData { selectedObject = Find("3_level") });
		Frames(0.04f);
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStart()
	{
		PlayerPrefs.SetInt("car", 2);
		PlayerPrefs.SetInt("CurrentLevel", 1);
		Load("Level1");
		// The timer reads about 80 just after load and keeps running through the countdown, so
		// about 3.2 s later it shows "Time : 76".
		Assert.Equal(80, timer.timeLeft, 0.1);
		Frames(1.2f);
		Assert.Equal("ready", Find("Countdown").GetComponent<Image>().overrideSprite.name);
		Frames(1);
		Assert.Equal("go", Find("Countdown").GetComponent<Image>().overrideSprite.name);
		Frames(1);
		Assert.Equal(new[] { "Life : 3", "P : 2", "LEVEL : 1", "0" }, new[] { Text("P_txt"), Text("parking_txt"), Text("Distance_mesh"), Text("coin_txt") });
		Assert.Equal("Time : 76", Text("time_txt"));
		GameObject car = Find("Car2(Clone)");
		Assert.Equal(Find("Point0").transform.position, car.transform.position);
		Assert.True(((MonoBehaviour)car.GetComponent("CarController")).enabled);
		Assert.True(Shown("Trolly(Clone)"));
		Assert.True(Shown("TutorialButtons"));
		Script<GamePlay>().hideTutorial();
		Assert.False(Shown("Tutorial"));
		Assert.Equal(1, PlayerPrefs.GetInt("UIcheck"));
	}

	[Fact]
	public void ParkAndCompleteLevel()
	{
		Level(1, 1);
		// Level 1 has two parking areas; each parking pays 100 coins, and the second one completes
		// the level.
		Touch("Car1(Clone)", "Parking(Clone)");
		Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("P : 1", Text("parking_txt"));
		Assert.False(Shown("LevelComplete"));
		float time = timer.timeLeft;
		Touch("Car1(Clone)", "Parking(Clone)");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(200, PlayerPrefs.GetInt("Coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car1Level"));
		// 1000 per parking, 500 per life left and 10 per whole second, with the seconds read just
		// before the last parking; at 76.4 s left that is 2000 + 1500 + 760 = 4260.
		int score = 2 * 1000 + 3 * 500 + (int)time * 10;
		Assert.Equal(score, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("Score : " + score, Text("score_txt"));
		Frames(2.1f);
		Assert.StartsWith("Time : ", Text("score_txt"));
	}

	[Fact]
	public void CrashAndMoreLife()
	{
		GamePlay level = Level(1, 1);
		PlayerPrefs.SetInt("Coin", 100);
		// Sent by hand instead of through Crash so the effects can be checked after one frame,
		// before they clear by 2.1 s.
		Engine.Send(Find("Car1(Clone)"), "OnCollisionEnter", new Collision { gameObject = Find("Wall"), contacts = new ContactPoint[1] });
		Engine.Frame();
		Assert.Contains("[vibrate]", output.ToString());
		Assert.True(Shown("explosion_asteroid(Clone)"));
		Assert.True(Find("CollisionSprite").GetComponent<Image>().enabled);
		Assert.Equal("Life : 2", Text("P_txt"));
		Frames(2.1f);
		Assert.False(Shown("explosion_asteroid(Clone)"));
		Assert.False(Find("CollisionSprite").GetComponent<Image>().enabled);
		// Two more crashes use up the lives left, and with 100 coins MoreLife is offered; buying
		// it spends the 100 coins and restores one life.
		Crash("Car1(Clone)");
		Crash("Car1(Clone)");
		Assert.True(Shown("MoreLife"));
		level.getMoreLife();
		Assert.Equal("Life : 1", Text("P_txt"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Assert.True(Shown("HUD"));
		Frames(2.1f);
		Assert.False(Shown("explosion_asteroid(Clone)"));
	}

	[Fact]
	public void RollOver()
	{
		Level(1, 1);
		// Turning the car 90 degrees about z fails the level at once with a zero score and
		// disables the car's gameplay script.
		Find("Car1(Clone)").transform.eulerAngles = new Vector3(0, 0, 90);
		Engine.Frame();
		Assert.True(Shown("LevelFailed"));
		Assert.Equal("Score : 0", Text("score_txt"));
		Assert.False(Find("Car1(Clone)").GetComponent<CarGameplay>().enabled);
	}

	[Fact]
	public void TimeOutAndMoreTime()
	{
		GamePlay level = Level(1, 1);
		PlayerPrefs.SetInt("Coin", 100);
		// Cutting the time to 0.1 s and running 0.2 s lets it run out; extra time sets 20 s for
		// 100 coins, so 0.5 s later 19.5 s shows as "Time : 19", and the next run-out, with no
		// coins, goes straight to TimeUp.
		timer.timeLeft = 0.1f;
		Frames(0.2f);
		Assert.True(Shown("MoreTime"));
		level.getMoreTime();
		Assert.Equal(20, timer.timeLeft, 0.1);
		Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
		Frames(0.5f);
		Assert.Equal("Time : 19", Text("time_txt"));
		timer.timeLeft = 0.1f;
		Frames(0.2f);
		Assert.True(Shown("TimeUp"));
	}

	[Fact]
	public void PauseResumeAndExit()
	{
		GamePlay level = Level(1, 1);
		AudioSource sound = Find("SoundEffects").GetComponent<AudioSource>();
		level.Pause();
		// With timeScale at 0 the timer is frozen, so a second of frames leaves timeLeft
		// unchanged.
		Assert.Equal(0, Time.timeScale);
		Assert.True(sound.mute);
		Assert.True(Shown("PausePanel"));
		float time = timer.timeLeft;
		Frames(1);
		Assert.Equal(time, timer.timeLeft);
		level.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(sound.mute);
		Assert.True(Shown("Controls"));
		Engine.keys.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Shown("ExitWarning"));
		level.warning_cancel();
		Assert.True(Shown("HUD") && Shown("Controls") && !Shown("ExitWarning"));
		// Quitting from inside a level returns to LevelSelection, not to MainMenu.
		level.Quit_app();
		Frames(0.04f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void AfterALevel()
	{
		// Next works here without a finished level and loads level 2; Retry reloads that same
		// level, and each 3.3 s wait covers the countdown.
		Level(1, 1).Next();
		Frames(3.3f);
		Assert.Equal("LEVEL : 2", Text("Distance_mesh"));
		Script<GamePlay>().Retry();
		Frames(3.3f);
		Assert.Equal("LEVEL : 2", Text("Distance_mesh"));
		Script<GamePlay>().Level();
		Frames(0.04f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Level(1, 1).Menu();
		Frames(0.04f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TrollyAndLoad()
	{
		Level(2, 1);
		// Hitching the trolly removes both from view and counts as one of the level's two
		// parkings.
		Touch("Hitch", "Trolly(Clone)");
		Assert.False(Shown("Hitch") || Shown("Trolly(Clone)"));
		Assert.Equal("P : 1", Text("parking_txt"));
		Touch("Bed", "Box1");
		Assert.Equal(1, Script<TrollyManagement>().totalObjectsLeft);
		// Losing the only loaded box from the bed fails the level.
		Touch("Bed", "Box1", "OnTriggerExit");
		Assert.True(Shown("LevelFailed"));
	}

	[Fact]
	public void Ads()
	{
		GamePlay level = Level(1, 1);
		Assert.Contains("AD: interstitial requested", output.ToString());
		// Next(8) in RandomAd gives a number from 0 to 7.
		Assert.InRange(RandomAd.AdNumber, 0, 7);
		level.Pause();
		Assert.Contains("AD: interstitial shown", output.ToString());
		// Fixing the ad number at 6 makes AD1 open one known store page.
		RandomAd.AdNumber = 6;
		level.AD1();
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator", output.ToString());
	}
}

public class Rules : Play
{
	[Fact]
	public void LevelButtonsOpenByEachCarsProgress()
	{
		for (int car = 1; car <= 4; car++)
		{
			PlayerPrefs.SetInt("car", car);
			PlayerPrefs.SetInt("Car" + car + "Level", car);
			Load("LevelSelection");
			// Counts the interactable buttons among the 20 under Levels; progress n opens n + 1,
			// so Car3Level 3 gives 4.
			int open = Enumerable.Range(1, 20).Count(n => Find("Levels").transform.GetChild(n - 1).GetComponent<Button>().interactable);
			Assert.Equal(car + 1, open);
		}
	}

	[Fact]
	public void PriceIsCheckedAgainstCoins()
	{
		PlayerPrefs.SetInt("Coin", 5000);
		Load("Vehicleselect");
		Script<CarSelection>().busselection(2);
		Script<CarSelection>().Buy_bttn();
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		PlayerPrefs.SetInt("Coin", 9999);
		Frames(0.04f);
		Script<CarSelection>().busselection(3);
		Script<CarSelection>().Buy_bttn();
		// 9999 coins are not enough for vehicle 3, so nothing is bought and no coins are spent.
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		Assert.Equal(9999, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void ScoreOnFailureCountsParkedOnly()
	{
		PlayerPrefs.SetInt("TotalScore", 50);
		Level(1, 1);
		Touch("Car1(Clone)", "Parking(Clone)");
		Touch("Car1(Clone)", "Water");
		Assert.True(Shown("LevelFailed"));
		// On failure only parkings count: the 50 already saved plus 1000 for one parking gives
		// 1050, and car progress stays 0.
		Assert.Equal(1050, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car1Level"));
	}

	[Fact]
	public void ProgressGrowsOnlyOnTheNewestLevelAndLevel20EndsTheGame()
	{
		PlayerPrefs.SetInt("Car3Level", 19);
		Level(3, 20);
		// Each of the six touches goes to the parking area if one is shown, and otherwise to the
		// trolly.
		for (int i = 0; i < 6; i++)
			Touch("Car3(Clone)", Shown("Parking(Clone)") ? "Parking(Clone)" : "Trolly(Clone)");
		Assert.True(Shown("AllComplete"));
		// Finishing level 20 shows AllComplete without raising progress past 19, and replaying
		// level 2 with progress 5 leaves it at 5.
		Assert.Equal(19, PlayerPrefs.GetInt("Car3Level"));
		PlayerPrefs.SetInt("Car3Level", 5);
		Level(3, 2);
		Touch("Car3(Clone)", "Parking(Clone)");
		Touch("Car3(Clone)", "Parking(Clone)");
		Assert.True(Shown("LevelComplete"));
		Assert.Equal(5, PlayerPrefs.GetInt("Car3Level"));
	}

	[Fact]
	public void WithoutCoinsNoLifeOrTimeIsOffered()
	{
		// 99 coins is one short of the 100 that a life or extra time costs, so the failure panels
		// appear directly.
		PlayerPrefs.SetInt("Coin", 99);
		GamePlay level = Level(1, 1);
		for (int i = 0; i < 3; i++) Crash("Car1(Clone)");
		Assert.False(Shown("MoreLife"));
		Assert.True(Shown("LevelFailed"));
		level = Level(1, 1);
		PlayerPrefs.SetInt("Coin", 99);
		timer.timeLeft = 0.1f;
		Frames(0.2f);
		Assert.False(Shown("MoreTime"));
		Assert.True(Shown("TimeUp"));
		PlayerPrefs.SetInt("Coin", 100);
		level = Level(1, 1);
		for (int i = 0; i < 3; i++) Crash("Car1(Clone)");
		// Declining the offered life fails the level.
		level.cancelMoreLife();
		Assert.True(Shown("LevelFailed"));
	}

	[Fact]
	public void EveryLevelLoadsForEveryCar()
	{
		for (int car = 1; car <= 4; car++)
			for (int level = 1; level <= 20; level++)
			{
				Level(car, level);
				// For every car and level, the parking count and the number of children under
				// EnemyContainer both equal that level's path length minus one.
				int areas = Script<TrollyManagement>().levelPath[level - 1].Length - 1;
				Assert.Equal("P : " + areas, Text("parking_txt"));
				Assert.Equal(areas, Find("EnemyContainer").transform.childCount);
			}
		Assert.DoesNotContain("[error]", output.ToString());
	}

	[Fact]
	public void LosingTheLastLoadFailsTheLevel()
	{
		Level(2, 1);
		Touch("Bed", "Box1");
		Touch("Bed", "Box2");
		Touch("Bed", "Box1", "OnTriggerExit");
		Assert.False(Shown("LevelFailed"));
		// Box1 is unparented when it leaves the bed, but the level goes on while Box2 is still
		// loaded and fails only when the last box leaves.
		Assert.Null(Find("Box1").transform.parent);
		Touch("Bed", "Box2", "OnTriggerExit");
		Assert.True(Shown("LevelFailed"));
	}
}
