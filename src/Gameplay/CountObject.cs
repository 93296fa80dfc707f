/*
 * Counts objects tagged "D_obj" through this trigger. Entering parents an object under
 * TrollyManagement.objContainer when that is set, adds one to totalObjectsLeft and calls
 * updateGameStatus. Leaving while it still has a parent detaches it, subtracts one and calls
 * CheckTarget.
 */
using UnityEngine;

public class CountObject : MonoBehaviour {
	
	private TrollyManagement trollyData;
	// Use this for initialization
	void Start () {
		
		trollyData = (TrollyManagement ) FindObjectOfType (typeof(TrollyManagement));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerExit( Collider collider )
	{
		if( collider.gameObject.tag == "D_obj" && collider.gameObject.transform.parent != null)
		{
			collider.gameObject.transform.parent = null;
			trollyData.totalObjectsLeft -=1;
			trollyData.CheckTarget();
						
		}
	}
	void OnTriggerEnter( Collider collider )
	{
		if( collider.gameObject.tag == "D_obj")
		{
            if (trollyData.objContainer)
            {
				collider.gameObject.transform.parent = trollyData.objContainer.transform;
			}
			trollyData.totalObjectsLeft +=1;
			trollyData.updateGameStatus();
			
		}
	}
}
