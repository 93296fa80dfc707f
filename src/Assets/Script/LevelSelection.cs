/*
 * Builds the level-select grid for the car saved by the vehicle screen. Start picks a progress
 * value: the per-car key for cars 1 to 4, otherwise "LevelCompleted". It numbers each child button
 * from 1, unlocks buttons up to that progress and hides all but the first ten. The arrow buttons
 * flip between two pages through levelBttn. A button press stores the chosen level and loads the
 * gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour
{
	public static int LevelCompleted;

	public Image btnContainer;
	private int pageNumber;
	private int carNumber;
	
	//After level was completed 
	private int btnLength;
	private int bttnCount;

	void Start ()
	{
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
			AudioListener.pause = false;
		}



		// Written by CarSelection.Drive_bttn.
		carNumber = PlayerPrefs.GetInt ("car");

		if (carNumber == 1)
		{
			btnLength = PlayerPrefs.GetInt ("Car1Level");
		}
		else if (carNumber == 2)
		{
			btnLength = PlayerPrefs.GetInt ("Car2Level");
		}
		else if (carNumber == 3)
		{
			btnLength = PlayerPrefs.GetInt ("Car3Level");
		}
		else if (carNumber == 4)
		{
			btnLength = PlayerPrefs.GetInt ("Car4Level");
		}

		else
		{
			btnLength = PlayerPrefs.GetInt("LevelCompleted");
		}
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
		GetComponent<AudioSource>().enabled = true;


		// A button at index i is unlocked when progress is at least i. So progress 0 unlocks only
		// button 1, and progress 3 unlocks buttons 1 to 4. This check runs after the disable step,
		// so it overrides it.
		for (int i=0; i<btnContainer.gameObject.transform.childCount; i++)
		{
			//To Assign level number under button
			btnContainer.gameObject.transform.GetChild(i).transform.GetChild(0).GetComponent<Text>().text = "" + (i + 1);

			//To make only the first button interactable and rest off
			if (i != 0)
			{
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = false;
			}

			if(i >= 10)
			{
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}


			//To update interactables after the level was completed
			if (btnLength >= i)
			{
				btnContainer.gameObject.transform.GetChild(i).GetComponent<Button>().interactable = true;
			}


		}
	}
	
	/// <summary>
	/// Page 1 shows children 0 to 9 and page 2 shows index 10 onward. Each child is hidden first,
	/// so only one page is ever visible.
	/// </summary>
	private void levelBttn (int level)
	{
		for (int i=0; i<btnContainer.gameObject.transform.childCount; i++)
		{
			btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(false);

			if (level == 1 && i < 10)
			{
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
			else if (level == 2 && i >= 10)
			{
				btnContainer.gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel ("Vehicleselect");
		}
	}

	public void left_bttn ()
	{
		// pageNumber stays at 0 or 1.
		if(pageNumber > 0)
		{
			pageNumber -- ;
			levelBttn(1);
		}
	}
	public void right_bttn ()
	{
		if(pageNumber < 1)
		{
			pageNumber ++ ;
			levelBttn(2);
		}
	}
	
	public void bttnDown(BaseEventData eventData)
	{
		// The name must begin with digits before an underscore, so "12_x" gives level 12.
		// int.Parse throws if it does not.
		string bttnName = eventData.selectedObject.name;
		string[] nameParts = bttnName.Split('_');
		
		int level = int.Parse(nameParts[0]);
		
		
		PlayerPrefs.SetInt("CurrentLevel", level);
		Application.LoadLevel("Level1");
	}


	public void LevelSelection_Back()
	{
		Debug.Log("Load Velect Selection Screen");

		Application.LoadLevel("Vehicleselect");
	}

}
