using UnityEngine;

public class CountObject : MonoBehaviour {
	
	private TrollyManagement _GamePlay;
	// Use this for initialization
	void Start () {
		
		_GamePlay = (TrollyManagement ) FindObjectOfType (typeof(TrollyManagement));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerExit( Collider collider )
	{
		if( collider.gameObject.tag == "D_obj" && collider.gameObject.transform.parent != null)
		{
			collider.gameObject.transform.parent = null;
			_GamePlay.totalObjectsLeft -=1;
			_GamePlay.CheckTarget();
						
		}
	}
	void OnTriggerEnter( Collider collider )
	{
		if( collider.gameObject.tag == "D_obj")
		{
            if (_GamePlay.objContainer)
            {
				collider.gameObject.transform.parent = _GamePlay.objContainer.transform;
			}
			_GamePlay.totalObjectsLeft +=1;
			_GamePlay.updateGameStatus();
			
		}
	}
}
