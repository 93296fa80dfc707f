/*
 * Counts the shared timeLeft down by scaled frame time while the game runs, asks GamePlay for more
 * time on reaching zero, and shows whole seconds, so 3.9 displays as 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

	public static int currentLevel;
	public static float timeLeft;
	private GamePlay gamePlay;

	void Start ()
	{
		gamePlay = (GamePlay) FindObjectOfType (typeof(GamePlay));
	}

	void Update ()
	{
		if(GamePlay.GameStart && timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0)
			{
				timeLeft = 0;
				gamePlay.getMoreTimePanel();
			}
		}
		GetComponent<Text>().text = "Time : " + (int)timeLeft;
	}
}
