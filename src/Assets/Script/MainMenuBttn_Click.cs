/*
 * Drives the main menu. On first run it writes default settings to PlayerPrefs, then restores the
 * music volume, shows the saved total score and matches the sound button sprite to the global
 * audio pause state. Escape toggles the warning panel, and the play and more-games buttons do
 * nothing while that panel is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBttn_Click : MonoBehaviour {
	

	
	public const float DefaultVolumeLevel = 0.5f;
	public Sprite[] soundBttnTexture;
	public Image soudnBttn;

	public GameObject warning_panel;

	public static int TotalScore;

	public static int Rateuspop;
	public static string billingmessage;

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {

		string isLoginOnce = PlayerPrefs.GetString("_isLoginOnce");

		// A missing key or any value other than "True" counts as a first run, so these defaults
		// are written only once per install.
		if (isLoginOnce != "True") {
			PlayerPrefs.SetString ("_isLoginOnce", "True");
			
			PlayerPrefs.SetFloat("SFXVolumeLevel", 1.0f);
			PlayerPrefs.SetFloat("VolumeLevel", DefaultVolumeLevel);

			PlayerPrefs.SetString("AD", "True");
	
			PlayerPrefs.SetInt ("Controller", 0);

			PlayerPrefs.SetInt ("car1", 1);
			PlayerPrefs.SetInt ("car", 1);


			PlayerPrefs.SetInt ("soundOnOff", 0);
		}
		
		if(isLoginOnce == "True")
		{
			print (" isLoginOnce " + isLoginOnce);
			
		}

		Debug.Log (PlayerPrefs.GetFloat ("VolumeLevel"));
		// The volume is read after the first-run block, so a fresh install starts at
		// DefaultVolumeLevel (0.5).
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
		GetComponent<AudioSource>().enabled = true;

		TotalScore = PlayerPrefs.GetInt("TotalScore");


		Text scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
		
		
		scoreText.text = "Score : " + TotalScore;
		
		Rateuspop = 0;

		// A stored 0 means sound on. If the listener is paused while the setting is 0, it is
		// unpaused so the saved choice takes effect.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
			AudioListener.pause = !AudioListener.pause;
		}

		// Index 1 of soundBttnTexture is the muted sprite and index 0 the unmuted one, so the
		// array needs at least two entries.
		if (AudioListener.pause) {
			soudnBttn.overrideSprite = soundBttnTexture[1];
		}
		else{
			soudnBttn.overrideSprite = soundBttnTexture[0];
		}

		Debug.Log(PlayerPrefs.GetInt("soundOnOff"));




	}
	
	void Update ()
	{


		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			if(!warning_panel.activeSelf)
				warning_panel.SetActive(true);
			else
				warning_panel.SetActive(false);
		}
	}

	public void resetGame()
	{
		PlayerPrefs.DeleteAll ();
		// After every key is wiped, "_isLoginOnce" is gone, so calling Start again reruns
		// first-run setup and resets the shown score to 0.
		Start ();
	}

	public void warning_cancel()
	{
		warning_panel.SetActive(false);
	}

	public void soundOnOff ()
	{
		// Flips the global pause and stores 1 for paused and 0 for playing, which is the encoding
		// Start reads.
		AudioListener.pause =! AudioListener.pause;


		if (AudioListener.pause) {
			soudnBttn.overrideSprite = soundBttnTexture[1];
			PlayerPrefs.SetInt ("soundOnOff", 1);
		}
		else{
			soudnBttn.overrideSprite = soundBttnTexture[0];
			PlayerPrefs.SetInt ("soundOnOff", 0);
		}
	}

	// Quit app
	public void Quit_app ()
	{
		Application.Quit();
	}

	public void play ()
	{
		// Ignored while the warning panel is open.
		if(!warning_panel.activeSelf)
			Application.LoadLevel("Vehicleselect");
	}

	public void Moregames ()
	{
		if(!warning_panel.activeSelf)
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");


	}


}
