/*
 * Ends the level once: the first trigger entry by any part of the player's car while the game runs
 * hides this spot, then calls enemyDown and LeveComplete.
 */
using UnityEngine;

public class ParkingTrigger : MonoBehaviour {

	public static GameObject PlayerCar;
	public static bool parked;
	private GamePlay gamePlay;

	void Start ()
	{
		gamePlay = (GamePlay) FindObjectOfType (typeof(GamePlay));
		parked = false;
	}

	void OnTriggerEnter( Collider collider )
	{
		if(collider.transform.root.gameObject == PlayerCar && GamePlay.GameStart && !parked)
		{
			parked = true;
			gameObject.SetActive(false);
			gamePlay.enemyDown();
			gamePlay.LeveComplete();
		}
	}
}
