/*
 * Watches the player vehicle for failure and damage. Each frame it fails the level once if the z
 * rotation lies between 80 and 280 degrees, and entering a trigger tagged "water" also fails it.
 * Hitting an object tagged "collision" during play spawns one particle effect at a contact point
 * and removes it after two seconds. It also vibrates the device and starts
 * GamePlay.collisioneffect.
 */
using UnityEngine;
using System.Collections;

public class CarGameplay : MonoBehaviour {
	
	public GameObject partical_prefab;
	private bool  ispartical ; 
	private GameObject particalobject;
	GamePlay player_State;
	bool carActive;
	bool carDown;
	
	void Start ()
	{
		player_State = (GamePlay) FindObjectOfType (typeof(GamePlay));
		ispartical = false;
	}
	
	void Update () {

        if (this.transform.eulerAngles.z < -80)
        {
            Debug.Log(this.transform.eulerAngles.z + " --");
        }

        if (this.transform.eulerAngles.z >80)
        {
            // Euler z is reported in 0..360, so this band means a roll past 80 degrees either way,
            // for example 90 or 270. carDown limits this to one report.
            if (this.transform.eulerAngles.z < 280 && !carDown)
            {
                Debug.Log(this.transform.eulerAngles.z + " ++");
                carDown = true;
                player_State.levelFailed();
            }
        }
        


	}

	void OnTriggerEnter( Collider collider )
	{
		if(collider.gameObject.tag == "water")
		{
			player_State.levelFailed();
			
		}
	}
	
	void OnCollisionEnter( Collision collision )
	{
		if(GamePlay.GameStart && collision.gameObject.tag == "collision")
		{
			Debug.Log("collision");	
			
			foreach (ContactPoint contact in collision.contacts)
	        {
				if(!ispartical)
				{
					particalobject = (GameObject) Instantiate(partical_prefab , contact.point, Quaternion.identity);
					killSelf(2);
					ispartical = true;
				}
				
	        }
			
			Handheld.Vibrate();
			StartCoroutine(player_State.collisioneffect());
			ispartical = false;

		}
		
		if(collision.gameObject.tag == "ground" && !GamePlay.GameStart)
		{
			return;
		}
	}
	 
	
	
	
	public void killSelf( float timeKill )
	{

		
		StartCoroutine(killNow(timeKill));
	}
	
	public IEnumerator Enemy()
	{
		yield return new WaitForSeconds (1);
		yield return new WaitForSeconds (0.5f);
	}
	
	public IEnumerator killNow( float timeKill )
	{
		// The effect is stored before the wait, so the object destroyed is the one spawned for
		// this hit, even if a later hit replaces particalobject.
		GameObject explosion = particalobject;
		yield return new WaitForSeconds (timeKill);
		
		Destroy(explosion);
		
		yield return new WaitForSeconds (0.5f);
	}
}
