// Stand-in for the ad network the game links (not its code): it reaches no network and
// prints what the network would do.
using UnityEngine;

public class AD : MonoBehaviour
{
	public void RequestInterstitial() { Debug.Log("AD: interstitial requested"); }
	public void ShowInterstitial() { Debug.Log("AD: interstitial shown"); }
}

public class RandomAd : MonoBehaviour
{
	public static bool AdLoaded;
	public static int AdNumber;

	void Start()
	{
		AdNumber = new System.Random().Next(8);
		AdLoaded = true;
	}
}
