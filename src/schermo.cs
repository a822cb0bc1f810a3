/*
 * Trigger zone for the message screen. Entering shows the cursor and black screen, opens the
 * GUItext box and disables the MouseLook components on the character and the camera; leaving
 * reverses each step. Components are fetched by name on every call.
 */
using UnityEngine;

public class schermo : MonoBehaviour {

	public GUITexture blackScreen;
	public GameObject personaggio;
	public Camera playerCamera;
	public GameObject scritta;

	public void OnTriggerEnter(){
		Screen.showCursor = true;
		blackScreen.enabled = true;
		Behaviour characterLook = personaggio.GetComponent("MouseLook") as Behaviour;
		Behaviour cameraLook = playerCamera.GetComponent("MouseLook") as Behaviour;
		GUItext messageBox = scritta.GetComponent("GUItext") as GUItext;
		messageBox.showMessage = true;
		// Disabling MouseLook on both objects keeps the view still while the mouse is moved to the
		// text box.
		characterLook.enabled = false;
		cameraLook.enabled = false;
	}

	public void OnTriggerExit(){
		Screen.showCursor = false;
		blackScreen.enabled = false;
		Behaviour characterLook = personaggio.GetComponent("MouseLook") as Behaviour;
		Behaviour cameraLook = playerCamera.GetComponent("MouseLook") as Behaviour;
		GUItext messageBox = scritta.GetComponent("GUItext") as GUItext;
		messageBox.showMessage = false;
		characterLook.enabled = true;
		cameraLook.enabled = true;
	}
}
