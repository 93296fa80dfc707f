using UnityEngine;

public class JointTrolly : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Touching an object tagged "trolly" deactivates both that object and this one.
	/// </summary>
	void OnTriggerEnter( Collider  collider )
	{
		if(collider.gameObject.tag == "trolly")
		{
			collider.gameObject.SetActive(false);
			transform.gameObject.SetActive(false);
		}
	}
	
	public void abcd ()
	{
	}
}
