/*
 * Draws a full-screen texture while a scene loads. The object survives scene changes, and Update
 * refreshes the flag each frame for OnGUI.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public Texture loadingTexture;

	private bool loading = true;

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}
	void Update () {
		if(Application.isLoadingLevel){
			loading = true;
		}
		else{
			loading = false;
		}
	}
	
	void OnGUI(){
		if(loading){
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), loadingTexture, ScaleMode.StretchToFill);
		}
	}
}
