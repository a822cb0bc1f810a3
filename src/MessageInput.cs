/*
 * Draws the same 128-character message box as GUItext while showMessage is set, but its button
 * does not store the typed text. It only shows the message texture, starts fine on
 * messageHandler's GameOverDelay, reveals the cursor and closes the box.
 */
using UnityEngine;
using System.Collections;

public class MessageInput : MonoBehaviour {

	public string stringToEdit = string.Empty;
	public bool showMessage;
	public GUITexture message;
	public GameObject messageHandler;

	public void OnGUI () {
		if (showMessage == true){
			GUI.Box (new Rect (Screen.width/2 - 200, Screen.height/2 +50, 400, 100), "Manda il tuo messaggio al mondo!");

			stringToEdit = GUI.TextField (new Rect (Screen.width/2 - 200, Screen.height/2 + 75, 400, 20), stringToEdit, 128);

			// The GUIContent tooltip is shown by the label below through GUI.tooltip while the
			// pointer is over the button.
			if (GUI.Button (new Rect (Screen.width/2 - 50, Screen.height/2 + 100, 100, 20), new GUIContent ("mandami!", "massimo 128 caratteri"))) {
				message.enabled = true;
				Component gameOver = messageHandler.GetComponent("GameOverDelay");
				InvokeByName(gameOver, "fine");
				Screen.showCursor = true;
				showMessage = false;
			}

			GUI.Label (new Rect (Screen.width/2 - 75, Screen.height/2 + 125, 200, 20), GUI.tooltip);
		}
	}

	/// <summary>
	/// Reflection call; an IEnumerator result is started as a coroutine on the target, because
	/// calling an iterator method alone runs none of its body.
	/// </summary>
	private void InvokeByName(Component target, string method, params object[] args){
		object result = target.GetType().GetMethod(method).Invoke(target, args);
		IEnumerator routine = result as IEnumerator;
		if (routine != null)
			((MonoBehaviour)target).StartCoroutine(routine);
	}
}
