/*
 * Runs a car selection screen where the player steps through cars, watches three spec bars ease
 * toward per-car widths, buys locked cars with coins and picks a car to drive. Coins and ownership
 * flags live in PlayerPrefs and are re-read rather than cached for long. Start loads them, sets
 * car 1 and calls checkLockIcon. Every navigation or direct selection changes the static carNumber
 * and then calls checkLockIcon, which reloads ownership and toggles the lock, buy button and price
 * label. Drive_bttn saves the chosen car under the "car" key for the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CarSelection : MonoBehaviour
{
	public GameObject _Camera;
	public float smooth;
	public static string player_car;
	public static int carNumber;
	public Text TotalCoin;
	public Text insufficient;
	public Image[] lockIcon;
	/// <summary>
	/// Entries 1 to 7 are overwritten from the keys "car1" to "car7" by saveGameData before any
	/// read, so the initializer values there never take effect; a key that was never set reads as
	/// 0, which counts as locked.
	/// </summary>
	private int[] iconOnOff = new int[] {0,1,1,1,1,1,1,1};
	/// <summary>
	/// Indexed directly by carNumber, so car 3 costs 10000.
	/// </summary>
	private int[] price = new int[] {0,0,5000,10000,20000,30000,40000,120000,140000};
	public Button buy;
	public GameObject[] CostText;
	private Vector3 newPosition;
	private Button nextButton;
	private Button prevButton;
	private Button carButton3;

	private int totalCoins;

	public Sprite[] car;
	public Image car_;
	public GameObject storePanel;
	public Image[] specs;
	/// <summary>
	/// One row of target bar widths per car, read at row carNumber-1, so car 2 aims for -100, -100
	/// and -90.
	/// </summary>
	public int[,] specsSize = new int[,]{
		{-130,-120,-130},
		{-100,-100,-90},
		{-75,-65,-75},
		{-50,-35,-60},
		{-70,-100,-110},
		{-50,-110,-95},
		{-40,-100,-90}
	};

	void Awake () {
	
	}
	void Start ()
	{
		// Audio is resumed only when the stored sound setting is 0 and the listener is currently
		// paused.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
			AudioListener.pause = false;
		}


		
		totalCoins = PlayerPrefs.GetInt("Coin");
		
		// Ownership flags must be loaded before checkLockIcon reads iconOnOff.
		saveGameData();


		TotalCoin.text = totalCoins + string.Empty;

		nextButton = GameObject.Find("Next").GetComponent<Button>();
		prevButton = GameObject.Find("Prev").GetComponent<Button>();


		// carNumber is static, so it is reset here each time the scene starts.
		carNumber = 1;
		
		checkLockIcon();
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Re-reading each frame keeps Buy_bttn comparing against the latest stored balance,
		// including one it has just written.
		totalCoins = PlayerPrefs.GetInt("Coin");

		changeStat();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
		}

	}
	
	
	void saveGameData ()
	{

		iconOnOff[1] = PlayerPrefs.GetInt("car1");
		iconOnOff[2] = PlayerPrefs.GetInt("car2");
		iconOnOff[3] = PlayerPrefs.GetInt("car3");
		iconOnOff[4] = PlayerPrefs.GetInt("car4");
		iconOnOff[5] = PlayerPrefs.GetInt("car5");
		iconOnOff[6] = PlayerPrefs.GetInt("car6");
		iconOnOff[7] = PlayerPrefs.GetInt("car7");

	}


	void changeStat()
	{
		float x,y,z;

		// Using deltaTime as the lerp factor moves each bar a fraction of the remaining gap every
		// frame. At 0.02 seconds a bar at -130 heading to -100 becomes -129.4, so the bars slow
		// down as they approach their target.
		x = Mathf.Lerp(specs[0].rectTransform.sizeDelta.x,specsSize[carNumber-1,0],1f*Time.deltaTime);
		y = Mathf.Lerp(specs[1].rectTransform.sizeDelta.x,specsSize[carNumber-1,1],1f*Time.deltaTime);
		z = Mathf.Lerp(specs[2].rectTransform.sizeDelta.x,specsSize[carNumber-1,2],1f*Time.deltaTime);
		
		// Only the width changes, and the bar's height is kept.
		specs[0].rectTransform.sizeDelta = new Vector2(x,specs[0].rectTransform.sizeDelta.y);
		specs[1].rectTransform.sizeDelta = new Vector2(y,specs[1].rectTransform.sizeDelta.y);
		specs[2].rectTransform.sizeDelta = new Vector2(z,specs[2].rectTransform.sizeDelta.y);
	}

	public void left_bttn ()
	{
		if(carNumber > 1)
		{
			carNumber -- ;
			checkLockIcon();
		}
		
	}

	public void right_bttn ()
	{
		// Forward stepping stops at car 4, matching the next-button limit in checkLockIcon.
		if(carNumber < 4)
		{
			carNumber ++ ;
			checkLockIcon();
		}
		
	}

	public void store ()
	{
		storePanel.SetActive(true);
	}

	/// <summary>
	/// The number must fit iconOnOff, price, specsSize and car, because checkLockIcon and
	/// changeStat index them with it.
	/// </summary>
	public void busselection(int busNumber)
	{
		carNumber = busNumber;
		checkLockIcon();
	}
	public void Drive_bttn ()
	{
		// The choice is saved only if the car is owned. Otherwise "car" keeps its earlier value,
		// but the next scene loads either way.
		if(carNumber == 1 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 1);
		}
		if(carNumber == 2 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 2);
		}
		if(carNumber == 3 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 3);
		}
		if(carNumber == 4 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 4);
		}

		if(carNumber == 5 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 5);
		}
		if(carNumber == 6 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 6);
		}
		if(carNumber == 7 && iconOnOff[carNumber] == 1)
		{
			PlayerPrefs.SetInt("car", 7);
		}
		
		
		Application.LoadLevel("LevelSelection");

	}

	public void Buy_bttn()
	{
		// If the balance is too low, the store panel opens instead.
		if(totalCoins >= price[carNumber])
		{

			int newCoins = totalCoins - price[carNumber];

			// The coin total is written before the ownership flag. checkLockIcon then reloads the
			// flags, so the lock and buy button disappear at once.
			PlayerPrefs.SetInt("Coin", newCoins);
			if(carNumber == 1)
			{
				PlayerPrefs.SetInt("car1", 1);
			}
			if(carNumber == 2)
			{
				PlayerPrefs.SetInt("car2", 1);
			}
			if(carNumber == 3)
			{
				PlayerPrefs.SetInt("car3", 1);
			}
			if(carNumber == 4)
			{
				PlayerPrefs.SetInt("car4", 1);
			}
			if(carNumber == 5)
			{
				PlayerPrefs.SetInt("car5", 1);
			}
			if(carNumber == 6)
			{
				PlayerPrefs.SetInt("car6", 1);
			}
			if(carNumber == 7)
			{
				PlayerPrefs.SetInt("car7", 1);
			}

			checkLockIcon();

			TotalCoin.text = newCoins + string.Empty;
		}
		else
		{
			storePanel.SetActive(true);
		}
	}
	
	public void Select_bttn()
	{
		Debug.Log("Select_bttn");
	}

	public void Back_bttn ()
	{
		Application.LoadLevel("MainMenu");
	}

	public void checkLockIcon()
	{


		// The arrows are disabled at the ends of the range 1 to 4 that left_bttn and right_bttn
		// allow.
		if(carNumber == 4)
		{
			nextButton.interactable = false;
		}
		else
		{
			nextButton.interactable = true;
		}


		if(carNumber == 1)
		{
			prevButton.interactable = false;
		}
		else
		{
			prevButton.interactable = true;
		}




		car_.overrideSprite = car[carNumber - 1];



		// Every car change closes the store panel.
		storePanel.SetActive(false);

		saveGameData();

		// Only the first lock icon is used. For a locked car, the price is shown on the parent
		// object of the first cost label.
		if (iconOnOff[carNumber] == 1)
		{
			lockIcon[0].enabled = false;
			buy.gameObject.SetActive(false);
			CostText[0].transform.parent.transform.gameObject.SetActive (false);
		}
		else
		{
			CostText[0].transform.parent.transform.gameObject.SetActive (true);
			CostText[0].GetComponent<Text>().text = price[carNumber] + string.Empty;
			lockIcon[0].enabled = true;
			buy.gameObject.SetActive(true);
		}
	}

	public void storeBttn()
	{
		storePanel.SetActive(false);
	}
}
