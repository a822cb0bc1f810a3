using UnityEngine;

public class schermo : MonoBehaviour {

	public GUITexture blackScreen;
	public GameObject personaggio;
	public Camera playerCamera;
	public GameObject scritta;

	/// <summary>
	/// On entry the cursor shows, the screen goes black and both MouseLook behaviours stop, so the
	/// mouse works on the message box.
	/// </summary>
	public void OnTriggerEnter(){
		Screen.showCursor = true;
		blackScreen.enabled = true;
		Behaviour ass = personaggio.GetComponent("MouseLook") as Behaviour;
		Behaviour eee = playerCamera.GetComponent("MouseLook") as Behaviour;
		// Looked up by the name "GUItext".
		GUItext ppp = scritta.GetComponent("GUItext") as GUItext;
		ppp.showMessage = true;
		ass.enabled = false;
		eee.enabled = false;
	}

	/// <summary>
	/// OnTriggerExit undoes every step of OnTriggerEnter.
	/// </summary>
	public void OnTriggerExit(){
		Screen.showCursor = false;
		blackScreen.enabled = false;
		Behaviour ass = personaggio.GetComponent("MouseLook") as Behaviour;
		Behaviour eee = playerCamera.GetComponent("MouseLook") as Behaviour;
		GUItext ppp = scritta.GetComponent("GUItext") as GUItext;
		ppp.showMessage = false;
		ass.enabled = true;
		eee.enabled = true;
	}
}
